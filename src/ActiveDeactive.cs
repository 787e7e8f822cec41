/// <summary>
/// Unity sends these callbacks only when this object has a Renderer.
/// </summary>
public class ActiveDeactive : UnityEngine.MonoBehaviour {
    private void OnBecameInvisible() {
        UnityEngine.MonoBehaviour.print("Invisible");
    }
    private void OnBecameVisible() {
        UnityEngine.MonoBehaviour.print("Visible");
    }
}
