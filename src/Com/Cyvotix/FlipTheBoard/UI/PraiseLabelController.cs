/*
 * Holds the label that ShowLevelCompleteController fills with praise text and animates.
 */
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class PraiseLabelController : MonoBehaviour {

		public UILabel label;

	}
}
