using System;

namespace TorteMex.Utility.StateMachine
{
    /// <summary>
    /// The transition segements that comprise a state
    /// </summary>
    public class Transition
    {
        /// <summary>
        /// Inheritor defined signal bit whose meanings indicate internal to the state - ie Decision result of True
        /// </summary>
        public const int AutoStateIn = -1;

        /// <summary>
        /// Friendly name for state
        /// </summary>
        protected string name;

        /// <summary>
        /// bit flag which inputs cause us to look at Decision
        /// </summary>
        protected Int64 inputId;

        /// <summary>
        /// function to decide if we need to execute this transition or not 
        /// </summary>
        protected StateBase.SM_BoolFunction decisionFunction;

        /// <summary>
        /// function to execute if Decision is true
        /// </summary>
        protected StateBase.SM_ActionFunction trueActionFunction;

        /// <summary>
        /// next state if decision is true
        /// </summary>
        protected StateBase trueNextState;

        /// <summary>
        /// function to execute if decision is false
        /// </summary>
        protected StateBase.SM_ActionFunction falseActionFunction;

        /// <summary>
        /// next state if decision is false
        /// </summary>
        protected StateBase falseNextState;

        /// <summary>
        /// Friendly name for state
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// which inputs cause us to look at Decision
        /// </summary>
        public Int64 InputID
        {
            get { return inputId; }
            set { inputId = value; }
        }

        /// <summary>
        /// function to decide if we need to execute this transition or not
        /// </summary>
        public StateBase.SM_BoolFunction DecisionFunction
        {
            get { return decisionFunction; }
            set { decisionFunction = value; }
        }

        /// <summary>
        /// function to execute if Decision is true
        /// </summary>
        public StateBase.SM_ActionFunction TrueActionFunction
        {
            get { return trueActionFunction; }
            set { trueActionFunction = value; }
        }

        /// <summary>
        /// next state if decision is true
        /// </summary>
        public StateBase TrueTransitionState
        {
            get { return trueNextState; }
            set { trueNextState = value; }
        }

        /// <summary>
        /// function to execute if decision is false
        /// </summary>
        public StateBase.SM_ActionFunction FalseActionFunction
        {
            get { return falseActionFunction; }
            set { falseActionFunction = value; }
        }

        /// <summary>
        /// Next state if decision is false
        /// </summary>
        public StateBase FalseTransitionState
        {
            get { return falseNextState; }
            set { falseNextState = value; }
        }

        /// <summary>
        /// Build a state transition that always fires
        /// </summary>
        /// <param name="id">input bit</param>
        /// <param name="transitionName">friendly name for transition</param>
        /// <param name="action">action to take</param>
        /// <param name="nextState">next state number</param>
        public Transition(Int64 id, string transitionName, StateBase.SM_ActionFunction action, StateBase nextState)
            : this(id, transitionName, null, action, nextState, null, null)
        {
        }

        /// <summary>
        /// Build a state transition with a decision segment
        /// </summary>
        /// <param name="id">input bit</param>
        /// <param name="transitionName">friendly name for transition</param>
        /// <param name="decision">decision function</param>
        /// <param name="trueAction">action to take if decision is true</param>
        /// <param name="trueState">next state number if decision is true</param>
        /// <param name="falseAction">action to take if decision is false</param>
        /// <param name="falseState">next state number to take if decision is false</param>
        public Transition(Int64 id, string transitionName, StateBase.SM_BoolFunction decision,
                          StateBase.SM_ActionFunction trueAction, StateBase trueState,
                          StateBase.SM_ActionFunction falseAction, StateBase falseState)
        {
            // The four-argument constructor leaves the decision and the whole false branch null,
            // so such a transition only carries its true action and true next state.
            name = transitionName;
            inputId = id;
            decisionFunction = decision;
            trueActionFunction = trueAction;
            // Next states are held as object references, so a target state has to be constructed
            // before the transition that points at it; otherwise null is stored as given.
            trueNextState = trueState;
            falseActionFunction = falseAction;
            falseNextState = falseState;
        }

    }

    /// <summary>
    /// Basic container that has an input id and any additional data to pass along with it
    /// </summary>
    public class StateInputBase
    {
        /// <summary>
        /// Pairs an input id with an optional payload. The id here is an int while
        /// Transition.InputID is Int64, so values stored here stay within int range.
        /// </summary>
        private int id;
        private object data;
        public StateInputBase(int inputID, object dataObject)
        {
            id = inputID;
            data = dataObject;
        }

        /// <summary>
        /// Leaves DataObject null, so readers of DataObject must handle null for inputs built this
        /// way.
        /// </summary>
        public StateInputBase(int inputID)
        {
            id = inputID;
            data = null;
        }

        /// <summary>
        /// ID and DataObject are both settable, so one instance can be reused for another input.
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public object DataObject
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }
}
