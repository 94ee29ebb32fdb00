/*
 * Runs the exploration screen each frame from the incoming UpdateFrame: beforeProcess decides
 * whether the view is active, and process handles the map and exit buttons, the camera or walk
 * mode work and then object selection by tap or click. Selection results go to
 * GameManager.Instance.SelectNo, which shootObjectProcess resets to -1 every frame it runs. In
 * camera mode a long press opens a see-through panel of up to four nearby targets; picking one or
 * cancelling closes it. lastShootTime is shared by shooting and the long press so one cannot fire
 * right after the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TansakuView : BaseGameView<Msg.Tansaku.Types.Mode>
{
    public static bool LogEnabled = false;

    /// <summary>
    /// Cooldowns in seconds: a hit or a pick blocks shooting for 0.2 s, while cancelling the panel
    /// leaves only 0.1 s.
    /// </summary>
    private float lastShootShortDisableTime = 0.1f;
    private float lastShootDisableTime = 0.2f;
    /// <summary>
    /// A mouse press counts as a tap only if released within this time.
    /// </summary>
    private float lastTouchEnableTime = 0.5f;
    private Vector2 lastTouchPos_ = Vector2.zero;

    private float lastShootTime = 0;
    public GameObject ObservationButton;
    public GameObject ObservationButtonOn;
    bool isObserve = false;

    private float lastTouchBeginTime = 0;
    Vector2 lastObservePos_ = Vector2.zero;
    private bool lastTouchArea = false;
    /// <summary>
    /// The long press filter starts fading in after superObserveCheckStartTime and the panel opens
    /// after longTapTime.
    /// </summary>
    private float longTapTime = 0.5f;

    private float superObserveCheckStartTime = 0.2f;
    private float checkSuperObsTime = 0;
    private bool superObservationMode = false;
    private bool superObservationTouchStart = false;

    private bool isConcentration = false;

    public GameObject SuperObservationFilter;
    public GameObject SuperObservationWidget;

    public TouchArea KiiboGun;
    /// <summary>
    /// Set when the pointer moved during a long press; blocks new checks until the button is
    /// released.
    /// </summary>
    private bool isNoCheckObservation = false;

    protected override void beforeProcess(Msg.UpdateFrame mes)
    {
        // Active only when exploration is active and IsTechouOpen is false; the touch material
        // renderer and logging follow this flag.
        gameViewState_.Active = mes.Tansaku.IsActive && !mes.WrdScriptManager.IsTechouOpen;
        CameraManager.Instance.touchMaterialRender_.gameObject.SetActiveEx(
            gameViewState_.Active
        );

        logEnabled = gameViewState_.Active && LogEnabled;
    }

    protected override Msg.Tansaku.Types.Mode getMode(Msg.UpdateFrame mes)
    {
        return mes.Tansaku.Mode;
    }

    protected override void process(Msg.Tansaku.Types.Mode mode, Msg.UpdateFrame mes)
    {
        processCommon();

        processMapButton(mes);

        // Both buttons are hidden first so that only camera mode shows one of them.
        ObservationButton.SetActive(false);
        ObservationButtonOn.SetActive(false);

        switch (mode)
        {
            // 探索カメラ中
            case Msg.Tansaku.Types.Mode.MapParamPadTypeCamera:
                CameraManager.Instance.touchMaterialRender_.gameObject.SetActiveEx(true);
                // Exactly one of the two buttons shows, matching the isObserve toggle.
                ObservationButton.SetActive(!isObserve);
                ObservationButtonOn.SetActive(isObserve);
                checkSuperObservation();
                break;

            // フィールド歩き中
            case Msg.Tansaku.Types.Mode.MapParamPadTypeWalk:

                CameraManager.Instance.touchMaterialRender_.gameObject.SetActiveEx(true);
                // Zero scale hides the three render meshes and the three render camera objects
                // while walking.
                CameraManager.Instance.RenderMesh[0].transform.localScale = Vector3.zero;
                CameraManager.Instance.RenderMesh[1].transform.localScale = Vector3.zero;
                CameraManager.Instance.RenderMesh[2].transform.localScale = Vector3.zero;
                CameraManager.Instance.RenderCamera3D[0].transform.localScale = Vector3.zero;
                CameraManager.Instance.RenderCamera3D[1].transform.localScale = Vector3.zero;
                CameraManager.Instance.RenderCamera3D[2].transform.localScale = Vector3.zero;
                
                // While the KiiboGun area is held, a ray from the screen centre looks for a
                // collider whose name contains middle, and its parent's ModelInfo number becomes
                // the selection.
                if (KiiboGun.Pushing)
                {
                    GameManager.Instance.SelectNo = -1;

                    virtualInputManager_.PushCircle();

                    GameObject hitObj = null;

                    Vector2 screenPosition = new Vector2(Screen.width/2, Screen.height/2);
                    var ray = CameraManager.Instance.Camera3D[0].ScreenPointToRay(screenPosition);
                    RaycastHit hit = new RaycastHit();
                    if (Physics.Raycast(ray, out hit))
                    {
                        hitObj = hit.collider.gameObject;
                    }
                    Debug.Log("Kiibo:" + hitObj);
                    if (hitObj != null)
                    {
                        if (hitObj.name.Contains("middle"))
                        {
                            if (hitObj.transform.parent.gameObject.GetComponent<ModelInfo>() != null)
                            {
                                GameManager.Instance.SelectNo = hitObj.transform.parent.gameObject.GetComponent<ModelInfo>().ModelNo;
                            }
                            
                            // Returning skips shootObjectProcess, which would reset SelectNo to -1
                            // and drop this selection.
                            return;
                        }
                    }
                }
                break;
        }//switch

        shootObjectProcess();
    }

    private void processCommon()
    {
        // A tap on the view's touch area is forwarded as a left mouse click.
        if (touchArea_.Taped)
        {
            virtualInputManager_.ClickMouseControl(Msg.UpdateFrameData.Types.SpMouseButtonIndex.SpMouseButtonIndexLeft);
        }
    }

    protected override Mergeable<bool> exitButtonEnabled(Msg.UpdateFrame mes)
    {
        // Offered only in camera mode during the main move submode; the map button uses the same
        // rule for walk mode.
        return getMode(mes) == Msg.Tansaku.Types.Mode.MapParamPadTypeCamera && mes.Tansaku.SubMode == Msg.Tansaku.Types.SubMode.SubModeMoveMain;
    }

    private bool mapButtonEnabled(Msg.UpdateFrame mes)
    {
        return getMode(mes) == Msg.Tansaku.Types.Mode.MapParamPadTypeWalk && mes.Tansaku.SubMode == Msg.Tansaku.Types.SubMode.SubModeMoveMain;
    }

    private void processMapButton(Msg.UpdateFrame mes)
    {
        gameViewState_.AppBrowserState.ShowMapButton = Mergeable.Create(mapButtonEnabled(mes));
    }

    private void shootObjectProcess()
    {
        // Cleared each frame, so it holds a number only on the frame a shot hits.
        GameManager.Instance.SelectNo = -1;

        // Mobileでは無効
        if (GameManager.Instance.Joystick == null)
        {
            // Without a joystick the method stops after clearing the selection.
            return;
        }

        bool shootFlag = false;
        Vector2 shootPosition = Vector2.zero;
        // GameManagerとタッチのモードで処理変更
        if (GameManager.Instance.TouchArea.Taped)
        {
            // シングルタップのみ有効
            shootFlag = true;
            shootPosition = GameManager.Instance.TouchArea.RawPositon;
        }
        else {
            // With no tap, a press and release pair acts as one: the press records time, local
            // position and whether the touch area or joystick was active, and a release within 0.5
            // s and 50 units of the press shoots if that flag was set.
            bool pushFlag = Input.GetMouseButtonDown(0);
            bool releaseFlag = Input.GetMouseButtonUp(0);

            shootPosition = AppUtil.ScreenToLocalPosition(Input.mousePosition, gameObject);

            if (pushFlag)
            {
                lastTouchBeginTime = Time.time;
                lastTouchPos_ = shootPosition;

                lastTouchArea = (GameManager.Instance.TouchArea.Pushing || GameManager.Instance.Joystick.isActiveAndEnabled);
            }
            else if (releaseFlag)
            {
                if (lastTouchBeginTime + lastTouchEnableTime > Time.time &&
                    Vector2.Distance(lastTouchPos_, shootPosition) < 50.0f)
                {
                    shootFlag = lastTouchArea;
                }
            }
            else if (GameManager.Instance.TouchArea.Pushing || GameManager.Instance.Joystick.isActiveAndEnabled)
            {
                // Between press and release the flag keeps following the touch area and joystick
                // state.
                lastTouchArea = true;
            }
            else {
                lastTouchArea = false;
            }


            if (shootFlag)
            {
                // The local position used for the distance check is replaced by a screen pixel
                // position, since HitCheck takes values divided by the screen size.
                shootPosition = GameManager.Instance.TouchArea.RawPositon;
                if (GameManager.Instance.TouchArea.Taped)
                {
                    shootPosition = GameManager.Instance.TouchArea.RawPositon;
                }
                else {
                    shootPosition = Input.mousePosition;
                }
            }
        }

        // Shots inside the 0.2 s cooldown after the last hit are ignored.
        if (shootFlag && lastShootTime + lastShootDisableTime < Time.time) {
            int type, no;
            Color color;
            // Coordinates go in as screen fractions; e.g. a click at (960, 540) on a 1920x1080
            // screen gives (0.5, 0.5).
            CameraManager.Instance.HitCheck(shootPosition.x / Screen.width, shootPosition.y / Screen.height, out type, out no, out color);
            Debug.Log(string.Format("hit check result type:{0}, no:{1}, xy:{2},{3}", type, no, shootPosition.x, shootPosition.y));
            // A HitCheck hit selects its number directly and starts the cooldown; otherwise a
            // physics ray is tried.
            if (no != -1 && type != -1) {
                // オブジェクトカーソルが反応してるとき
                lastShootTime = Time.time;
                GameManager.Instance.SelectNo = no;
                return;
            }


            GameObject hitObj = null;

            // The ray uses the current mouse position, not shootPosition.
            Vector2 screenPosition = Input.mousePosition;
            Debug.Log("shoot ray -> x:" + screenPosition.x + ", y:" + screenPosition.y);

            var ray = CameraManager.Instance.Camera3D[0].ScreenPointToRay(screenPosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                hitObj = hit.collider.gameObject;
            }

            Debug.Log(hitObj);
            // オブジェクトにより処理が異なる
            if (hitObj != null)
            {
                // Any collider hit starts the cooldown, even if no number can be read from it.
                lastShootTime = Time.time;

                string str = hitObj.name;

                if (hitObj.GetComponent<ModelInfo>() != null)
                {
                    // Physics hits are offset by 100; e.g. ModelNo 5 selects 105.
                    GameManager.Instance.SelectNo = hitObj.GetComponent<ModelInfo>().ModelNo + 100;
                    return;
                }
                else {
                    // Without ModelInfo the number is read from the name after the first ':'; a
                    // name with no such number selects nothing.
                    int nameNo;
                    // With no ':' IndexOf returns -1, so the whole name is parsed; e.g. item:7
                    // selects 107.
                    if (int.TryParse(str.Substring(str.IndexOf(":") + 1), out nameNo))
                    {
                        GameManager.Instance.SelectNo = nameNo + 100;
                    }
                }

                return;
            }            
        }
    }

    // -------------------------------------------------------
    // 透視
    // -------------------------------------------------------
    public class ObservationInfo
    {
        /// <summary>
        /// Values for type; SetParam picks the Object or Chara child by them.
        /// </summary>
        public const int TYPE_CHR = 1;
        public const int TYPE_OBJ = 2;

        public int id;
        public int type; // Object or Chara
        public int no; // Object or Chara
        /// <summary>
        /// Setup and AddObsItem shift x and y by half the screen size; distance is filled in by
        /// Setup.
        /// </summary>
        public float x;
        public float y;
        public float distance;

        public ObservationInfo(int id_, int type_, int no_, float x_, float y_)
        {
            this.id = id_;
            this.type = type_;
            this.no = no_;
            this.x = x_;
            this.y = y_;
        }
    }

    public void OnObservationButtonClick() {
        // Flips the see-through toggle and presses pad button 1 through the virtual input; the
        // camera buttons show the new state on the next frame.
        isObserve = !isObserve;

        ModelManager.Instance.ObservationChangeWait = 30;//Modelの切り替わるタイミングに至らないので待つ
        GameManager.Instance.VirtualInputManager.PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton1);
    }

    private void checkSuperObservation() {

        // 透視モードはみない
        if (superObservationMode) {
            return;
        }

        // 集中してるときはみない
        if (isConcentration) {
            return;
        }

        bool isMouseButtonDown = false;
        isMouseButtonDown = Input.GetMouseButton(0);

        // クリックをやめるまで判定しない
        if (isNoCheckObservation) {
            SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 0;
            if (!isMouseButtonDown) {
                isNoCheckObservation = false;
            }
            return;
        }

        if (!isMouseButtonDown) {
            SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 0;
            return;
        }
        // 射撃ディスエーブルがたってるときはみない
        if (lastShootTime + lastShootDisableTime > Time.time) {
            return;
        }

        // クリックされてるか

        bool isOpen = false;
        Vector2 openPos = new Vector2(0,0);

        bool pushFlag = Input.GetMouseButtonDown(0);
        bool holdFlag = Input.GetMouseButton(0);

        Vector2 shootPosition = AppUtil.ScreenToLocalPosition(Input.mousePosition, gameObject);

        // A new press restarts timing and arms superObservationTouchStart; holding only counts
        // after a press seen here.
        if (pushFlag)
        {
            lastTouchBeginTime = Time.time;
            lastTouchPos_ = shootPosition;
            checkSuperObsTime = 0;

            superObservationTouchStart = true;
        }
        else if (holdFlag && superObservationTouchStart)   // 触ってるだけで判定
        {
            SuperObservationFilter.transform.localPosition = lastTouchPos_;
            checkSuperObsTime = Time.time - lastTouchBeginTime;

            if (checkSuperObsTime > superObserveCheckStartTime) {
                // Alpha ramps from 0 at 0.2 s to 1 at 0.5 s; e.g. held 0.35 s gives (0.35 - 0.2) /
                // 0.3 = 0.5.
                SuperObservationFilter.GetComponent<CanvasGroup>().alpha = (checkSuperObsTime - superObserveCheckStartTime) / (longTapTime - superObserveCheckStartTime);
            }

            // Moving more than 20 units drops this press until the button is released.
            if (Vector2.Distance(lastTouchPos_, shootPosition) > 20.0f)       // 移動したらナシ
            {
                isNoCheckObservation = true;
                superObservationTouchStart = false;
            }
            else if (lastTouchBeginTime + longTapTime < Time.time)      // ある程度触り続けたら判定OK
            {
                SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 1;
                superObservationTouchStart = false;

                isOpen = true;
                openPos = lastTouchPos_;
            }
        }
        else {
            SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 0;
            superObservationTouchStart = false;
        }

        // superObservationMode blocks further checks until a pick or cancel clears it; the menu
        // button is hidden and targets near the press are listed.
        if (isOpen) {
            // 透視パネル表示
            superObservationMode = true;
            SuperObservationWidget.SetActive(true);
            // Only x follows the press; the button root stays at vertical 0.
            SuperObservationWidget.transform.Find("ButtonRoot").localPosition = new Vector3(openPos.x, 0);
            lastObservePos_ = openPos;
            SuperObservationFilter.transform.localPosition = lastTouchPos_;
            MonoSingleton<AppBrowser>.Instance.GetStatByTopLevel().ShowMenuButton = Mergeable.Create(false);

            Setup(ModelManager.Instance.ObsInfoList);
        }
    }

    // --------------------------------------------------
    // 透視
    public void Clear() {
        // Calls DestroyAll on both pools and empties both lists; used when the panel closes.
        log("Clear");
        BaseObsItem.DestroyAll();
        listObsItem_.Clear();
        BaseObsListButton.DestroyAll();
        listObsButton_.Clear();
    }

    public void Setup(List<ObservationInfo> list) {
        List<ObservationInfo> workList = new List<ObservationInfo>();

        // obsPos is the press position in local units, compared with target coordinates minus half
        // the screen size.
        var obsPos = lastObservePos_;

        // Marker周囲の対象物を取得
        int edgeNum = 0;

        Vector2 localScreen = AppUtil.ScreenToLocalPosition(new Vector2(Screen.width, 0), gameObject);

        // 画面端にいる場合は上下左右レイアウトを無効にする
        if (obsPos.x > 0 && obsPos.x + edgeMargin > localScreen.x) {
            edgeNum = 1;
        }
        else if (obsPos.x < 0 && obsPos.x - edgeMargin < -localScreen.x) {
            edgeNum = -1;
        }

        foreach (var info in list) {
            Vector2 pos = new Vector2(info.x - Screen.width / 2, info.y - Screen.height / 2);
            ObservationInfo add = info;
            // add is the same object as the caller's list entry, so distance is written there too.
            add.distance = Vector2.Distance(pos, obsPos);
            // Only targets within 240 units of the press are kept; e.g. on 1920x1080 a target at
            // (1200, 700) becomes (240, 160), which is 288 from a press at (0, 0) and is dropped.
            if (add.distance <= 240) {
                workList.Add(add);
            }
        }

        // ワーク内で距離でソートしておく
        workList.Sort((a, b) => (int)(a.distance - b.distance));

        if (workList.Count > 0) {
            // Layout order is x descending, so the rightmost targets take the Right kinds.
            workList.Sort((a, b) => (a.x > b.x) ? -1 : 1);

            int cnt = 0;
            foreach (var obs in workList) {
                log("x:" + obs.x + ", y:" + obs.y);
                // Away from the edges item n uses kind n (RightUp, RightDown, LeftDown, LeftUp);
                // e.g. three targets at x 900, 600, 300 get 0, 1, 2, while two targets get 0 and
                // 3.
                switch (edgeNum) {
                    case 0:
                        // 2個の場合は右の表示場所を使う
                        if (workList.Count == 2 && cnt == 1) {
                            cnt = 3;
                        }

                        AddObsItem(obs, cnt); break;
                    case -1: AddObsItem(obs, 0); break;
                    case 1: AddObsItem(obs, 3); break;
                }

                cnt++;
                // Stops after four items even if more are in range.
                if (cnt > 3) {
                    break; // 4個まで
                }
            }
        }
    }


    public void AddObsItem(ObservationInfo info, int dir) {
        Vector2 pos = new Vector2(info.x - Screen.width / 2, info.y - Screen.height / 2);
        log("Add target:" + info.id);       

        // チェックボタン追加
        GameObject obsButton = BaseObsListButton.LoadOrCreate(BaseObsListButton.transform.parent.Find(dir < 2 ? "Right" : "Left").gameObject);
        obsButton.GetComponent<ObservationInfoParam>().SetParam(info, ObservationInfoParam.Kind.RightUp, null);
        listObsButton_.Add(obsButton);

        // 表示マーカー追加
        GameObject obsItem = BaseObsItem.LoadOrCreate();
        obsItem.transform.localPosition = new Vector3(pos.x, pos.y);

        // A dir of -1 takes the next kind from GetDirection.
        if (dir == -1) {
            dir = GetDirection(new Vector2(pos.x, pos.y), lastObservePos_);
        }
        // The marker gets the button as its icon, so its Update draws a line toward that button.
        obsItem.GetComponent<ObservationInfoParam>().SetParam(info, (ObservationInfoParam.Kind)dir, obsButton);
    }

    public void OnClickObsButton(ObservationInfoParam param) {
        log("select:" + param.Info.id);

        // Selects the target's no directly, without the 100 offset used for physics hits.
        GameManager.Instance.SelectNo = param.Info.no;

        Clear();
        SuperObservationWidget.SetActive(false);
        SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 0;
        superObservationMode = false;
        MonoSingleton<AppBrowser>.Instance.GetStatByTopLevel().ShowMenuButton = Mergeable.Inherit<bool>();
        // Resetting both times starts the full 0.2 s cooldown, so the releasing click neither
        // shoots nor starts a new long press at once.
        lastTouchBeginTime = Time.time;
        lastShootTime = Time.time;
    }

    public void OnClickCanceButton() {
        if (superObservationMode) {
            MonoSingleton<AppBrowser>.Instance.GetStatByTopLevel().ShowMenuButton = Mergeable.Inherit<bool>();
            Clear();
            SuperObservationWidget.SetActive(false);
            SuperObservationFilter.GetComponent<CanvasGroup>().alpha = 0;
            superObservationMode = false;
            lastTouchBeginTime = Time.time;
            // Leaves only the short cooldown; e.g. at time 10.0 lastShootTime becomes 9.9, so
            // shooting works again after 10.1.
            lastShootTime = Time.time - (lastShootDisableTime - lastShootShortDisableTime);
        }
    }

    public Vector2 GetObservePos() {
        return lastObservePos_;
    }

    private const float scopeDistance = 320;
    private const float edgeMargin = 400;
    private List<GameObject> listObsItem_ = new List<GameObject>();
    private List<GameObject> listObsButton_ = new List<GameObject>();
    public PoolBehaviour BaseObsItem;
    public PoolBehaviour BaseObsListButton;

    public void DisableShootTime()
    {
        // Starts the full shoot cooldown from now.
        lastShootTime = UnityEngine.Time.time;
    }

    private int dir_counter = 0;
    /// <summary>
    /// Ignores both positions and returns 0, 1, 2, 3, 0 and so on across calls, so successive
    /// callers get different kinds.
    /// </summary>
    private int GetDirection(Vector2 markerPos, Vector2 obsPos) {
        int p = dir_counter;
        dir_counter++;
        dir_counter %= (int)ObservationInfoParam.Kind.Num;
        return p;
    }
}
