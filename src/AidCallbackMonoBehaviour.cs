/*
 * Lets a component receive callback JSON by forwarding it to CallbackResult, which subclasses
 * override; the base version only logs that it was not overridden.
 */
using UnityEngine;
using System.Reflection;

public class AidCallbackMonoBehaviour : MonoBehaviour, IAidCallback
{
    virtual protected void CallbackResult(string iJsonParameters)
    {
        Debug.Log(System.Reflection.MethodBase.GetCurrentMethod().Name + " is not override.");
    }

    public void CallbackAction(string iJsonParameters)
    {
        Debug.Log("CallbackAction");
        // The reflection lookup uses the runtime type with non-public instance binding, so a
        // subclass's protected CallbackResult is found and called.
        GetType().InvokeMember("CallbackResult", BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance, null, this, new object[] {iJsonParameters});
    }
}
