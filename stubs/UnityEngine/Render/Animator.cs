// Stand-in for Unity's UnityEngine.Animator: remembers the state last played and the parameters; no clips, no events.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		string state;
		Params pars;

		// The state name last given to Play / PlayInFixedTime (for tests).
		public string CurrentState { get { return state; } }

		// Parameters; a copy made by Instantiate gets its own set on first use.
		class Params
		{
			public Animator owner;
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		}

		Params P
		{
			get
			{
				if (pars == null || !ReferenceEquals(pars.owner, this))
				{
					Params p = new Params { owner = this };
					if (pars != null)
					{
						p.ints = new Dictionary<string, int>(pars.ints);
						p.floats = new Dictionary<string, float>(pars.floats);
						p.bools = new Dictionary<string, bool>(pars.bools);
					}
					pars = p;
				}
				return pars;
			}
		}

		public void Play(string stateName) { state = stateName; }
		public void PlayInFixedTime(string stateName) { state = stateName; }
		public void PlayInFixedTime(string stateName, int layer) { state = stateName; }

		public void SetInteger(string name, int value) { P.ints[name] = value; }
		public int GetInteger(string name) { int v; return P.ints.TryGetValue(name, out v) ? v : 0; }
		public void SetFloat(string name, float value) { P.floats[name] = value; }
		public float GetFloat(string name) { float v; return P.floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetBool(string name, bool value) { P.bools[name] = value; }
		public bool GetBool(string name) { bool v; return P.bools.TryGetValue(name, out v) && v; }
		// A trigger stays set (GetBool true) as nothing consumes it here.
		public void SetTrigger(string name) { P.bools[name] = true; }
	}
}
