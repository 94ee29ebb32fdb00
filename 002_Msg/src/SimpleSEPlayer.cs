using UnityEngine;

public class SimpleSEPlayer : MonoBehaviour
{
    private string lastSe_;

    public void PlaySE(string seName)
    {
        lastSe_ = seName;
        AudioSystem.PlaySe(seName);
    }

    /// <summary>
    /// Stops the sound this player played last.
    /// </summary>
    public void StopSE()
    {
        if (lastSe_ != null)
        {
            AudioSystem.StopSe(lastSe_);
        }
    }
}
