// Stand-in for Unity's MonoBehaviour: a script on a GameObject, with its coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;
		private List<IEnumerator> coroutines = new List<IEnumerator>();

		// Runs to the first yield at once; the frames resume it from there.
		public void StartCoroutine(IEnumerator routine) {
			if (Engine.step(routine)) coroutines.Add(routine);
		}

		// A yielded WWW holds its coroutine until the request is done.
		internal void resumeCoroutines() {
			foreach (IEnumerator routine in coroutines.ToArray()) {
				var request = routine.Current as WWW;
				if ((request == null || request.isDone) && !Engine.step(routine)) coroutines.Remove(routine);
			}
		}
	}
}
