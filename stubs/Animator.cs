// Stand-in for the Unity engine (UnityEngine): Animator, with a RuntimeAnimatorController that is plain data
// (the animation asset in its plainest form). The format:
//   controller.states: AnimatorState { parameter, value, name, length, events }:
//     when a Set* call changes `parameter` to `value` (bools are 1 and 0), the state `name` is entered: the
//     animator reports it (GetCurrentAnimatorStateInfo: IsName(name), normalizedTime = seconds in it / length) and
//     calls its events. The first state that matches wins; entering another state drops the events not yet called.
//     A `still` state (a death) has no root motion; a state's own `motion` (local units/s, an attack's step) moves
//     the object while the state plays (up to its length).
//   AnimatorEvent { time, function, argument }: `time` seconds (scaled time) after the state was entered, the method
//     `function` of every script on the Animator's GameObject is called, with `argument` if it takes one.
//   controller.motions: AnimatorMotion { parameter, velocity }: root motion: the float parameter's value times
//     `velocity` (local units/s) moves the object each frame (as the rigidbody's horizontal velocity if it has a
//     non-kinematic one).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public List<AnimatorState> states = new List<AnimatorState>();
        public List<AnimatorMotion> motions = new List<AnimatorMotion>();
    }

    public class AnimatorState
    {
        public string parameter, name;
        public float value, length;
        public bool still;
        public Vector3 motion;
        public List<AnimatorEvent> events = new List<AnimatorEvent>();
    }

    public class AnimatorEvent
    {
        public float time;
        public string function;
        public int argument;
    }

    public class AnimatorMotion
    {
        public string parameter;
        public Vector3 velocity;
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public bool IsName(string name) { return this.name == name || this.name != null && name.EndsWith("." + this.name); }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        AnimatorState state;
        float state_time;
        int next_event;

        public void SetBool(string name, bool value) { Set(name, value ? 1 : 0); }
        public void SetInteger(string name, int value) { Set(name, value); }
        public void SetFloat(string name, float value) { Set(name, value); }
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float v;
            values.TryGetValue(name, out v);
            Set(name, dampTime > 0 ? v + (value - v) * Mathf.Clamp01(deltaTime / (dampTime + deltaTime)) : value);
        }

        void Set(string name, float value)
        {
            float old;
            bool had = values.TryGetValue(name, out old);
            values[name] = value;
            if (had && old == value || runtimeAnimatorController is null) return;
            foreach (AnimatorState s in runtimeAnimatorController.states)
                if (s.parameter == name && s.value == value) { state = s; state_time = 0; next_event = 0; break; }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = state?.name ?? "", normalizedTime = state == null || state.length <= 0 ? 0 : state_time / state.length };
        }

        // the state's time goes on and its events come due (in the timer phase of the frame)
        internal void Tick(float dt)
        {
            if (state == null) return;
            state_time += dt;
            AnimatorState s = state;
            while (ReferenceEquals(s, state) && next_event < s.events.Count && s.events[next_event].time <= state_time)
            {
                AnimatorEvent e = s.events[next_event++];
                bool received = false;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed) received |= Engine.Call((MonoBehaviour)c, e.function, e.argument);
                if (!received) Engine.Log("AnimationEvent '" + e.function + "' has no receiver! Are you missing a component?");
            }
        }

        // root motion (in the physics phase)
        internal void Move(float dt)
        {
            if (runtimeAnimatorController is null || runtimeAnimatorController.motions.Count == 0 || state != null && state.still) return;
            Vector3 local = state != null && state_time < state.length ? state.motion : Vector3.zero;
            foreach (AnimatorMotion m in runtimeAnimatorController.motions)
            {
                float v;
                if (values.TryGetValue(m.parameter, out v)) local += m.velocity * v;
            }
            Vector3 world = transform.TransformDirection(local);
            Rigidbody r = GetComponent<Rigidbody>();
            if (!(r is null) && !r.isKinematic) r.velocity = new Vector3(world.x, r.velocity.y, world.z);
            else transform.position += world * dt;
        }
    }
}
