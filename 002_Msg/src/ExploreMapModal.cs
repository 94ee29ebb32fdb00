/*
 * Publishes the most recently activated map modal through a static Instance, so other code can
 * toggle its center selection mark or close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreMapModal : Modal
{
	public static ExploreMapModal Instance;
	public Image CenterSelectMark;

	public override void OnActivateWidget(ModalOption Option)
	{
		Instance = this;
	}

	public void SetMarkEnable(bool isEnable)
	{
		CenterSelectMark.enabled = isEnable;
	}

	public void DoClose()
	{
		Close(null);
	}
}
