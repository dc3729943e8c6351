// Stand-in for UnityEngine.MonoBehaviour (engine not available outside Unity): coroutines and Invoke, run by the stand-in's frames.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Engine.CallMessage(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.Routine == routine);

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.MethodName == methodName);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }
}
