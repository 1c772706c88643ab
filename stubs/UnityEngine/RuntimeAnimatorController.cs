// Stand-in for UnityEngine.RuntimeAnimatorController, AnimationClip and AnimationEvent (Unity
// engine). A controller is a text file under Resources, read by Animator.runtimeAnimatorController;
// a line a state or, indented below it, a transition out of it; '#' starts a comment:
//   STATE LENGTH [loop] [BEHAVIOUR...]  seconds, whether it loops, its StateMachineBehaviour classes
//     TARGET on TRIGGER                  on a trigger, which the transition uses up
//     TARGET if BOOL, TARGET if !BOOL    while a bool is true, or false
//     TARGET end                         once the state has played its length
//   any                                  the transitions below it leave any state but their target
// The first state is the entry. A state's own transitions come first, then the any-state ones, each
// in file order. Each state has a clip of its name; every animator reads its own copy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        private static readonly Dictionary<string, Type> sBehaviours = new Dictionary<string, Type>();

        internal class State
        {
            public AnimationClip clip = new AnimationClip();
            public float length;
            public bool loop;
            public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
            public List<string[]> transitions = new List<string[]>();
        }

        internal readonly List<State> mStates = new List<State>();
        internal readonly List<string[]> mAny = new List<string[]>();

        internal RuntimeAnimatorController(string name, string text)
        {
            this.name = name;
            List<string[]> transitions = null;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Split('#')[0];
                string[] words = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (char.IsWhiteSpace(line[0]))
                {
                    transitions.Add(words);
                    continue;
                }
                if (words[0] == "any")
                {
                    transitions = mAny;
                    continue;
                }
                State s = new State();
                s.clip.name = words[0];
                s.length = float.Parse(words[1], CultureInfo.InvariantCulture);
                for (int i = 2; i < words.Length; i++)
                {
                    if (words[i] == "loop")
                    {
                        s.loop = true;
                    }
                    else
                    {
                        s.behaviours.Add((StateMachineBehaviour)Activator.CreateInstance(FindBehaviour(words[i])));
                    }
                }
                mStates.Add(s);
                transitions = s.transitions;
            }
        }

        public AnimationClip[] animationClips
        {
            get { return mStates.ConvertAll(s => s.clip).ToArray(); }
        }

        private static Type FindBehaviour(string name)
        {
            Type found;
            if (!sBehaviours.TryGetValue(name, out found))
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    found = found ?? Array.Find(types, t => t != null && t.Name == name && t.IsSubclassOf(typeof(StateMachineBehaviour)));
                }
                if (found == null)
                {
                    throw new ArgumentException("No StateMachineBehaviour named " + name);
                }
                sBehaviours[name] = found;
            }
            return found;
        }
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> mEvents = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt)
        {
            mEvents.Add(evt);
        }
    }

    // Raised on the animator's GameObject: the method functionName, given intParameter if it takes one.
    public class AnimationEvent
    {
        public string functionName;
        public int intParameter;
        public float time;
    }
}
