// Stand-in for the Unity engine's Animator: keeps parameters; states send their clips' animation events via AddStateEvent; a plain stand-in, not the engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        sealed class StateEvent { public string parameter; public string message; public object arg; }

        readonly List<StateEvent> stateEvents = new List<StateEvent>();
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> ParameterValues => parameters;

        // STAND-IN EXTRA: each SetBool(boolParameter, true) sends message (with arg if given) to this object on the next frame.
        public void AddStateEvent(string boolParameter, string message, object arg = null) =>
            stateEvents.Add(new StateEvent { parameter = boolParameter, message = message, arg = arg });

        void Queue(string parameter)
        {
            foreach (StateEvent e in stateEvents)
                if (e.parameter == parameter) Engine.animatorEvents.Add((this, Time.frameCount + 1, e.message, e.arg));
        }

        public void SetBool(string name, bool value) { parameters[name] = value; if (value) Queue(name); }
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }
}
