/*
 * Tutorial helpers: fixed hydrant ids combined with board-side checks that tell which hydrant a
 * tutorial step expects, plus a projection of a world object onto NGUI UI coordinates centred on
 * the screen.
 */
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Moves;


namespace Com.Cyvotix.FlipTheBoard.Tutorial {
	public static class TutorialUtils {

		public const int GreenHydrantId1 = 0;
		public const int GreenHydrantId2 = 2;
		public const int RedHydrantId1 = 6;
		/// <summary>
		/// Both red ids are equal, so IsFirstRedHydrant and IsSecondRedHydrant tell the two red
		/// hydrants apart only by board side.
		/// </summary>
		public const int RedHydrantId2 = 6;

		/// <summary>
		/// Maps the object's screen position to UI units with the origin at screen centre. For
		/// example, on a 1280x720 screen with manualHeight 720 and aspect 16/9, screen point (960,
		/// 540) gives coefficients 0.25 and 0.25, so x = 720 * 1.778 * 0.25 = 320 and y = 720 *
		/// 0.25 = 180.
		/// </summary>
		public static Vector2 WorldToUiCameraPoint(GameObject go, UIRoot uiRoot) {
			Vector3 screenPosition = Camera.main.WorldToScreenPoint(go.transform.position);
			float y = uiRoot.manualHeight * CalcCoefY(screenPosition.y);
			float x = uiRoot.manualHeight * Camera.main.aspect * CalcCoefX(screenPosition.x);
			// The z of -1 is dropped when the Vector3 converts to the returned Vector2.
			Vector2 position = new Vector3(x, y, -1);
			return position;
		}

		private static float CalcCoefX(float screenX) {
			// The result runs from -0.5 at the left edge to 0.5 at the right edge.
			return screenX / Screen.width - 0.5f;
		}
		
		private static float CalcCoefY(float screenY) {
			return screenY / Screen.height - 0.5f;
		}

		public static bool IsFirstGreenHydrant(BoardElementApplied hydrant) {
			return hydrant.id == GreenHydrantId1 && hydrant.side == BoardSides.Front;
		}
		
		public static bool IsSecondGreenHydrant(BoardElementApplied hydrant) {
			return hydrant.id == GreenHydrantId2 && hydrant.side == BoardSides.Front;
		}

		public static bool IsFirstRedHydrant (BoardElementApplied hydrant) {
			return hydrant.id == RedHydrantId1 && hydrant.side == BoardSides.Front;
		}
		
		public static bool IsSecondRedHydrant (BoardElementApplied hydrant) {
			return hydrant.id == RedHydrantId2 && hydrant.side == BoardSides.Rear;
		}

		public static bool IsFrontHole (BoardElementApplied hole) {
			return hole.side == BoardSides.Front;
		}
	}
}
