/*
 * Adds showing or hiding of ViewContents to the active check; the base call comes first because it
 * sets the isActive_ read here.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ActiveControllerWithFader : ActiveController {
    public ViewContents ViewContents;

    protected abstract override bool Enabled(Msg.UpdateFrame mes);

    public override void UpdateIInteractive(Msg.UpdateFrame mes) {
        base.UpdateIInteractive(mes);
        if (isActive_) {
            ViewContents.Show();
        } else {
            ViewContents.Hide();
        }
    }
}
