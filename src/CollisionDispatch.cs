using UnityEngine;
using Melvonia;

/// <summary>
/// Forwards trigger entry and exit to target's ICallOnCollide. Any trigger entry tagged Player loads
/// the Lose scene.
/// </summary>
public class CollisionDispatch : MonoBehaviour
{
    public Transform target;

    //target object for call on collide on given collider enter (this is the same object as target)
    private ICallOnCollide targetForCall;

    private void Start()
    {
        // Logs an error when target has no ICallOnCollide. A null target makes this line throw
        // instead.
        targetForCall = target.GetComponent(typeof(ICallOnCollide)) as ICallOnCollide;
        if (targetForCall == null)
        {
            Debug.LogError("target is not ICallOnCollide", this);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        targetForCall.RecieveOnTriggerEnter(col);
        if (col.transform.tag == "Player")
        {
            Application.LoadLevel("Lose");
        }
    }

    private void OnTriggerExit(Collider col)
    {
        targetForCall.RecieveOnTriggerExit(col);
    }
}
