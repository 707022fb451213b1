// Stand-in for Unity's UI: texts, images and buttons.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action> ();

			public void AddListener (Action call) => calls.Add (call);

			public void RemoveAllListeners () => calls.Clear ();

			// A listener whose behaviour was destroyed is skipped.
			public void Invoke ()
			{
				foreach (Action call in calls.ToList ())
					if (!(call.Target is Object target) || target)
						call ();
			}
		}
	}
}
