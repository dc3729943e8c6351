// Stand-in for UniRx.Async's PlayerLoopHelper (UniTask v1, a package not available outside Unity): a hidden object, kept across
// scene loads, that checks the pending awaits each frame and resumes those whose condition holds.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx.Async
{
    public sealed class PlayerLoopHelper : MonoBehaviour
    {
        private static PlayerLoopHelper runner;
        private readonly List<(Func<bool> ready, Action resume)> pending = new List<(Func<bool>, Action)>();

        /// Resumes <paramref name="resume"/> in the first frame update where <paramref name="ready"/> answers true.
        public static void AddContinuation(Func<bool> ready, Action resume)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("UniTask PlayerLoopHelper");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                runner = go.AddComponent<PlayerLoopHelper>();
            }
            runner.pending.Add((ready, resume));
        }

        private void Update()
        {
            foreach ((Func<bool> ready, Action resume) item in pending.ToArray())
            {
                if (item.ready())
                {
                    pending.Remove(item);
                    item.resume();
                }
            }
        }
    }
}
