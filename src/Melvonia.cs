using UnityEngine;
namespace Melvonia{
    //A script that you put on something so that when that thing triggers this object it can call a function on what triggered it. 
    public interface ICallOnCollide
    {
        /// <summary>
        /// Implementers get the entering collider, so they can react to whichever object entered.
        /// </summary>
        void RecieveOnTriggerEnter(Collider col);
        void RecieveOnTriggerExit(Collider col);
    }
}
