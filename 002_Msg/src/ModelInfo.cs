/*
 * Component that stores a model's type, number and state flags taken from a ModelList entry, and
 * keeps a linked object placed relative to this object.
 */
using UnityEngine;

public class ModelInfo : MonoBehaviour
{
	public string		DebugText;                  // デバッグ表示テキスト
	public int			ModelType;                  // モデルのタイプ
	public int			ModelNo;                // モデルの番号
	public GameObject	LinkObject;					// リンク情報（相手のオブジェクト）
	public GameObject   ParticleObject;
    public bool			IsConcentration;			// オーラ表示中
	public bool			IsCollision;            // 使用中かどうか
    public bool			IsReaction;                 // リアクション中
	public Color		mainColor;
	public Vector3		LinkObjOriginPos;

	/// <summary>
	/// Each frame the particle object's active state follows IsConcentration. For a type 2 model in
	/// reaction, the linked object tracks this object's local position times 100 plus the offset
	/// saved in SetupLinkObject. Set up with this at (0.5, 0, 0) and the link at (60, 0, 0), the
	/// offset is (10, 0, 0); moving this to (1, 0, 0) then puts the link at (110, 0, 0).
	/// </summary>
	void Update()
	{
		if (ParticleObject != null)
		{
			ParticleObject.SetActiveEx(IsConcentration);
		}

		if (IsReaction && LinkObject != null)
		{
			if( ModelType == 2 ) {
				this.LinkObject.transform.localPosition = new Vector3(
					this.transform.localPosition.x * 100 + this.LinkObjOriginPos.x,
					this.transform.localPosition.y * 100 + this.LinkObjOriginPos.y,
					this.transform.localPosition.z * 100 + this.LinkObjOriginPos.z );
			}
		}
    }

    /// <summary>
    /// obj must be non-null. The saved offset makes Update reproduce the link's current position
    /// while this object stays where it is now.
    /// </summary>
    public void SetupLinkObject(GameObject obj, Msg.ModelList.Types.ModelInfo mdr)
    {
        LinkObject = obj;
		this.LinkObjOriginPos.x = obj.transform.localPosition.x - transform.localPosition.x * 100;
		this.LinkObjOriginPos.y = obj.transform.localPosition.y - transform.localPosition.y * 100;
		this.LinkObjOriginPos.z = obj.transform.localPosition.z - transform.localPosition.z * 100;

		ModelType = mdr.Type;
        ModelNo = mdr.ModelNo;
        IsCollision = mdr.Collision;
        IsReaction = mdr.Reaction;

	    Debug.Log("Setup:" + obj.name + "->" + mdr.Type.ToString());
    }
}
