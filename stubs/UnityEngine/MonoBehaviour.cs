// A stand-in for the Unity engine, not the engine: MonoBehaviour's invokes and coroutines on game
// time, and print; the messages themselves are sent by Host.
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Component {

		internal bool started;

		public void Invoke(string methodName, float time) {
			Host.Schedule(this, methodName, time, -1, () => Host.Send(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.Schedule(this, methodName, time, repeatRate, () => Host.Send(this, methodName));
		}

		public void CancelInvoke(string methodName) {
			Host.timers.RemoveAll(t => t.owner == this && t.name == methodName);
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Host.Routine r = new Host.Routine { owner = this, routine = routine };
			Host.routines.Add(r);
			Host.Step(r);
		}

		/// <summary>Stops the coroutine running this very enumerator; a fresh one stops nothing.</summary>
		public void StopCoroutine(IEnumerator routine) {
			Host.routines.RemoveAll(r => r.routine == routine);
		}

		public static void print(object message) {
			Host.Logged?.Invoke(message.ToString());
		}
	}

	public sealed class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
