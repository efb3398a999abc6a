using Unity.Netcode.Components;

public class OwnerNetworkAnimator : NetworkAnimator
{
    /// <summary>
    /// Returning false lets the owning client, not the server, drive the animator state.
    /// </summary>
    protected override bool OnIsServerAuthoritative()
    {
        return false;
    }
}
