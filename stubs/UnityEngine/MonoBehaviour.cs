// A stand-in for the Unity engine, not the engine: only what src/ calls, plus the frame its host runs.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        private static float time;
        private bool started;
        private readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine at once up to its first yield, as the engine does.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            routines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        /// <summary>
        /// One frame of the engine for the host: each script's Start before its first Update, then
        /// each Update, then each coroutine whose WaitForSeconds is over on this clock.
        /// </summary>
        public static void RunFrame(IList<MonoBehaviour> scripts, float deltaTime)
        {
            time += deltaTime;
            foreach(MonoBehaviour script in scripts){
                if(script.started == false){
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach(MonoBehaviour script in scripts){
                script.Call("Update");
            }
            foreach(MonoBehaviour script in scripts){
                foreach(Coroutine coroutine in script.routines.ToArray()){
                    if(coroutine.wakeTime <= time){
                        script.Resume(coroutine);
                    }
                }
            }
        }

        private void Resume(Coroutine coroutine)
        {
            if(coroutine.routine.MoveNext()){
                coroutine.wakeTime = time + ((WaitForSeconds)coroutine.routine.Current).seconds;
            }
            else{
                routines.Remove(coroutine);
            }
        }

        private void Call(string name)
        {
            MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
        }
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal float wakeTime;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
