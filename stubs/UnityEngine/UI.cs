// Part of the stand-in for the Unity engine: the UI text and button, listed by the host while active.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text = "";
}

public class Button : Behaviour {
	public ButtonClickedEvent onClick = new ButtonClickedEvent();

	public class ButtonClickedEvent {
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action call) => calls.Add(call);
		public void Invoke() {
			foreach (Action call in calls) call();
		}
	}
}
}
