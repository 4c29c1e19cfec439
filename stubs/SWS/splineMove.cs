// Stands in for the Simple Waypoint System's mover (SWS.splineMove): moves its object along the
// points the host gives, in straight lines at speed, facing along the path, and stops at each
// waypoint until Resume. At the last point the tween stops.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed = 5;
		public Vector3[] points;
		public Tween tween;

		public void StartMove()
		{
			tween = new Tween { duration = TimeAt(points.Length - 1), playing = true, goTo = Place };
			tween.fullPosition = 0;
		}

		public void Pause(float seconds = 0) => tween.playing = false;
		public void Resume() => tween.playing = true;

		void Update()
		{
			if (tween == null || !tween.playing)
				return;
			int next = 1;
			while (next < points.Length - 1 && TimeAt(next) <= tween.fullPosition)
				next++;
			float stop = TimeAt(next);
			tween.fullPosition = Mathf.Clamp(tween.fullPosition + Time.deltaTime, 0, stop);
			if (tween.fullPosition >= stop)
				tween.playing = false;
		}

		float TimeAt(int point)
		{
			float distance = 0;
			for (int i = 1; i <= point; i++)
				distance += (points[i] - points[i - 1]).magnitude;
			return distance / speed;
		}

		void Place(float time)
		{
			int i = 1;
			while (i < points.Length - 1 && TimeAt(i) < time)
				i++;
			Vector3 direction = points[i] - points[i - 1];
			transform.position = points[i - 1] + direction * ((time - TimeAt(i - 1)) * speed / direction.magnitude);
			transform.rotation = Quaternion.LookRotation(direction);
		}
	}
}
