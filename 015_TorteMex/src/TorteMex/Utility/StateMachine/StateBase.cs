/*
 * Holds a named state and its outgoing transitions, keyed by each transition's input ID, so a
 * caller can find the transition an input selects.
 */
using System;
using System.Collections.Generic;

namespace TorteMex.Utility.StateMachine
{
	public class StateBase
	{
        #region Delegates
        public delegate void SM_ActionFunction();
        public delegate bool SM_BoolFunction();
        public delegate void SM_StateInputDelegate(int id, object obj);
        #endregion

        protected Dictionary<long, Transition> transitionSet = new Dictionary<long, Transition>();
        protected string name;

        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        public StateBase(String stateName)
        {
            this.Name = stateName;
        }

        public void AddTransition(Transition newTransition)
        {
            // Dictionary.Add throws ArgumentException if that input ID is already present, so each
            // state allows one transition per input.
            transitionSet.Add(newTransition.InputID, newTransition);
        }
		public bool GetTransition(int id, out Transition transition)
		{
			// The int id widens to the long key; on a miss this returns false and leaves
			// transition at its default.
			bool result = transitionSet.TryGetValue(id, out transition);
			return result;
		}
	}
}
