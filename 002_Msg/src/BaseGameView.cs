/*
 * Drives one screen from the Msg.UpdateFrame it receives each frame. UpdateView asks the subclass
 * for the current mode and switches to it through the exitMode and enterMode hooks. It then lets
 * beforeProcess decide activation through gameViewState_.Active. On active frames it fills the
 * header button state, runs process, and then updates the collected interactive children and state
 * machines. Activation shows the first child and ViewContents and gathers child IInteractive,
 * IRequester and IGameUpdate components. Deactivation clears those lists and hides the child once
 * the canvas alpha reaches 0. sendRequest writes through the GameManager singleton and then clears
 * every gathered requester.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Google.ProtocolBuffers;
using RSG;

using UnityEngine;

public abstract class BaseGameView<Mode>: MonoBehaviourEx, IGameView
{
    /// <summary>
    /// Read only by log, and UpdateView sets it back to false on every inactive frame, so a
    /// subclass has to enable it again after each activation.
    /// </summary>
    protected bool logEnabled;

	/// <summary>
	/// Returned by GetState; UpdateView reads its Active flag after beforeProcess, and the header
	/// button fields in AppBrowserState are rewritten on each active frame.
	/// </summary>
	protected GameViewState gameViewState_ = new GameViewState();

	/// <summary>
	/// Starts as default(Mode) and is changed only by setMode, so the first differing mode from
	/// getMode triggers exitMode on that default value.
	/// </summary>
	protected Mode mode_ { get; private set; }

	/// <summary>
	/// These three lists are rebuilt from the children, inactive ones included, on each activation;
	/// they are cleared on deactivation only when ViewContents is set.
	/// </summary>
	protected List< IInteractive< Msg.UpdateFrame >> interactiveObjects_ = new List< IInteractive< Msg.UpdateFrame >>();
	protected List<IGameUpdate> stateMachines_ = new List<IGameUpdate>( );
	protected List<IRequester> requesters_ = new List<IRequester>( );

	/// <summary>
	/// The transform's first child, hidden in Awake and switched on and off by activate and
	/// deacticvate.
	/// </summary>
	private GameObject contents;	// 非表示にするためのひな形,

	public ViewContents ViewContents;
	private string viewName_;
	/// <summary>
	/// Refreshed in UpdateView before beforeProcess, so beforeProcess and process see this frame's
	/// TechouMode.
	/// </summary>
	protected bool isTechouOpen_ { get; private set; }	// 手帳が開いているかどうか

	protected TouchArea touchArea_;
    protected VirtualInputManager virtualInputManager_;

    public Mode GetMode()
    {
        return this.mode_;
    }


    protected virtual void Awake()
	{
		// Requires the view to have at least one child; GetChild(0) throws on a childless
		// transform.
		this.contents = this.transform.GetChild( 0 ).gameObject;
		this.contents.SetActive( false );

		this.ViewContents?.DeActivateUi( );

		// Unity appends "(Clone)" to instantiated objects, so removing it keeps the log lines
		// showing the plain object name.
		this.viewName_ = this.name.Replace( "(Clone)", string.Empty );
	}

	protected virtual IEnumerator Start()
	{
        // クラスステートの入れ替わりでGameManagerの初期化が間に合わないもよう
        GameManager gm = null;
        // The assignment inside the lambda both polls and captures the singleton; until it is
        // non-null, touchArea_ and virtualInputManager_ stay null.
        yield return new WaitUntil(() => (gm = SerializedMonoSingleton< GameManager>.Instance) != null);

		this.touchArea_ = gm.TouchArea;
        this.virtualInputManager_ = gm.VirtualInputManager;
	}

	public GameViewState GetState()
	{
		return this.gameViewState_;
	}

    /// <summary>
    /// exitMode gets the old mode before the field changes and enterMode gets the new one, both
    /// with the same frame message.
    /// </summary>
    protected void setMode( Mode newMode, Msg.UpdateFrame mes )
    {
        log(string.Format("{0}: change mode {1} -> {2}", this.viewName_, this.mode_, newMode));

        exitMode(this.mode_, mes);
        this.mode_ = newMode;
        enterMode(this.mode_, mes);
    }

	protected virtual void process( Mode mode, Msg.UpdateFrame mes )
	{
	}

	public void UpdateView( Msg.UpdateFrame mes )
	{
		// The mode is switched even while the view is inactive, so the mode hooks also run on
		// inactive frames.
		Mode mode = this.getMode( mes );
		if( mode.Equals( this.mode_ ) == false )
		{
			setMode( mode, mes );
		}

        // Captured before beforeProcess so that a change of Active during beforeProcess is seen as
        // an activation or deactivation edge.
        bool prevActivated = this.gameViewState_.Active;

		this.isTechouOpen_ = mes.WrdScriptManager.TechouMode ==
								Msg.WrdScriptManager.Types.TechouMode.EWrdTechouOpen;

		this.beforeProcess( mes );	// アクティベーション前の前処理

		if( this.gameViewState_.Active )
		{
			if( prevActivated == false )
			{
				this.activate();
				// mode_ differs from the local mode only if beforeProcess or a mode hook called
				// setMode again; then onActive and the extra enterMode are skipped this frame.
				if( this.mode_.Equals( mode ) )	// アクティベーション前のモード変更に釣られていないかチェック
				{
					// enterMode follows for the current mode, so on a frame that both changes mode
					// and activates, it runs once from setMode and again here.
					this.onActive( mes );
                    log(string.Format("{0}: activate. mode: {1}", this.viewName_, mode));

                    // 新規画面のアクティベーションが確定した時点ですぐに呼出す
                    enterMode(this.mode_, mes);
				}
			}

			// Header buttons are set before process, so a subclass can override them there, for
			// example with hideBackButton.
			this.processAppBrowserButton( mes );

			this.process( this.mode_, mes );		// 各画面の処理はstartの ViewContents アクティベート処理後

			this.processViewButton( mes );

			this.processStateMachines( mes );
		}
		else
		{
			if( prevActivated )
			{
                log(this.viewName_ + ": deactivate.");
				this.deacticvate();
			}
            // Any logging a subclass enabled is switched off as soon as the view is inactive.
            this.logEnabled = false;
		}
	}

	//------------------------------------------------
	// ステートマシン型
	//------------------------------------------------
	private void processStateMachines( Msg.UpdateFrame mes )
	{
		foreach( IGameUpdate step in this.stateMachines_ )
		{
			step.UpdateGame( mes );
		}
	}


	#region App Browser Buttons

	/// <summary>閲覧アプリケーション共通ヘッダー上のボタン操作を制御する</summary>
	private void processAppBrowserButton( Msg.UpdateFrame mes )
	{
		// All four header values are rewritten every active frame, so nothing set for a previous
		// frame carries over.
		this.processTechouButton( mes );
		this.processBackButton( mes );	// こちらはBackボタンと共用できる
		this.processExitButon( mes );
		this.processNextButon( mes );
	}

	/// <summary>
	/// The default returns Mergeable.Inherit instead of a concrete value; subclasses override this
	/// to supply one per frame.
	/// </summary>
	protected virtual Mergeable< bool > exitButtonEnabled( Msg.UpdateFrame mes )
	{
		return Mergeable.Inherit< bool >();
	}

	protected virtual Mergeable< bool > nextButtonEnabled( Msg.UpdateFrame mes )
	{
		return Mergeable.Inherit< bool >( );
	}

	private void processExitButon( Msg.UpdateFrame mes )
	{
		this.gameViewState_.AppBrowserState.ShowExitButton = this.exitButtonEnabled( mes );
	}

	private void processNextButon( Msg.UpdateFrame mes )
	{
		this.gameViewState_.AppBrowserState.ShowNextButton = this.nextButtonEnabled( mes );
	}

	//--------------------------------------------------------------
	// 戻るボタン制御
	//--------------------------------------------------------------
	protected virtual bool backButtonEnabled( Msg.UpdateFrame mes )
	{
		// By default the back button is enabled only on frames where the pad's Cancel flag is set.
		return mes.ControlPad.Cancel;
	}

	protected virtual System.Action backButtonAction( Msg.UpdateFrame mes )
	{
		// The action is null when the button is disabled, and processBackButton wraps it with
		// Mergeable.Create either way.
		return this.backButtonEnabled( mes ) ? AppBrowser.DefaultBackAction() : null;
	}

	protected virtual void processBackButton( Msg.UpdateFrame mes )
	{
		this.gameViewState_.AppBrowserState.ShowBackButton = Mergeable.Create( this.backButtonAction( mes ) );
	}

	//--------------------------------------------------------------
	// メニューボタン制御
	//--------------------------------------------------------------
	protected virtual bool techouButtonEnabled( Msg.UpdateFrame mes )
	{
		return false;
	}

	protected virtual void processTechouButton( Msg.UpdateFrame mes )
	{
		// 技能発動中はメニューボタンを無効にする
		var b = this.techouButtonEnabled( mes ) ||
				( mes.WrdScriptManager.CanOpenTechou && !mes.WrdScriptManager.TechouKotodamaFlg );

		// The menu button is shown when a subclass enables it, or when the script allows opening
		// the Techou and TechouKotodamaFlg is false.
		this.gameViewState_.AppBrowserState.ShowMenuButton = Mergeable.Create( b );
	}

	//------------------------------------------------
	// ボタン接続型
	//------------------------------------------------
	private void processViewButton( Msg.UpdateFrame mes )
	{
		foreach( IInteractive< Msg.UpdateFrame > interactive in this.interactiveObjects_ )
		{
			interactive.UpdateIInteractive( mes );
		}
	}

	/// <summary>
	/// Reuses Awake when contents was never assigned; Awake hides the child first, and it is
	/// switched on again just below.
	/// </summary>
	private void activate()
	{
		if( this.contents == null )
		{
			this.Awake();
		}

		this.contents.SetActive( true );
		this.ViewContents?.Show();

		// Searching with includeInactive set to true picks up components under children that are
		// still disabled at this point.
		this.interactiveObjects_ = this.GetComponentsInChildren< IInteractive< Msg.UpdateFrame > >( true ).ToList();
		this.requesters_ = this.GetComponentsInChildren< IRequester >( true ).ToList();
		this.stateMachines_ = this.GetComponentsInChildren< IGameUpdate >( true ).ToList();
	}

	// Viewの非表示処理
	private void deacticvate()
	{
		// Without ViewContents the child is hidden at once and the lists are kept, which is
		// harmless because activate rebuilds them.
		if( this.ViewContents == null )
		{
			this.contents.SetActive( false );
			return;
		}

		//非表示する場合はButtonの接続を無効にする
		this.interactiveObjects_.Clear();
		this.requesters_.Clear();
		this.stateMachines_.Clear();

		// contents stays active until ViewContents.CanvasGroup.alpha equals exactly 0, polled
		// through a WaitUntil turned into a promise; if alpha never reaches 0, the child is never
		// hidden.
		this.ViewContents.Hide();

		// フェードアウト後に非表示にする
		RSG.PromiseEx.AsPromise( new WaitUntil( () => this.ViewContents.CanvasGroup.alpha == 0f ) )
						.Done( () =>
						{
							this.contents.SetActive( false );
						} );
	}

	/// <summary> BackActionを空にすることで非表示にする </summary>
	protected void hideBackButton()
	{
		// This replaces the value processBackButton wrote earlier in the same frame, so it only
		// takes effect when called after that, such as from process.
		this.gameViewState_.AppBrowserState.ShowBackButton = Mergeable.Inherit< System.Action >();
	}

	#endregion

	protected virtual void enterMode( Mode newMode, Msg.UpdateFrame mes ){ }
	protected virtual void exitMode( Mode oldMode, Msg.UpdateFrame mes ){ }
	protected virtual void onActive( Msg.UpdateFrame mes ){ }

	/// <summary>
	/// Called first in every UpdateView; whenever its result differs from mode_ (compared with
	/// Equals), setMode runs.
	/// </summary>
	protected abstract Mode getMode( Msg.UpdateFrame mes );
	/// <summary>
	/// Subclasses set gameViewState_.Active here, and nothing else in this class assigns it.
	/// </summary>
	protected abstract void beforeProcess( Msg.UpdateFrame mes );


	protected void log( string value ) { if( this.logEnabled ) DebugMenu.PutLog( value ); }

	/// <summary>
	/// The requesters are cleared even when the write does not go out; before the first activation
	/// the list is empty and nothing is cleared.
	/// </summary>
	protected void sendRequest( Message req )
	{
		// 送信できない場合もある
		SerializedMonoSingleton< GameManager >.Instance.WriteMessage( req );

		// 連続送信防止
		foreach( IRequester requester in this.requesters_ )
		{
			requester.ClearRequest();
		}
	}

	protected void showCurtain()
	{
		// The curtain flag is not reset per frame; it stays set until hideCurtain is called.
		this.gameViewState_.AppBrowserState.ShowCurtain = true;
	}

	protected void hideCurtain()
	{
		this.gameViewState_.AppBrowserState.ShowCurtain = false;
	}
}
