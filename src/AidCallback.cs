/*
 * Implements the callback interface with an empty action and an empty nested result type, so any
 * payload is ignored.
 */
using UnityEngine;

public class AidCallback : IAidCallback
{
	public AidCallback ()
	{

	}

    public void CallbackAction(string iJsonParameters)
    {
        
    }

    public class Result_CallbackAction
    {

        public Result_CallbackAction(string iJsonParameters)
        {

        }
    }
}
