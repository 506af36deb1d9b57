/*
 * Cancel button that closes its dialog and takes no other action.
 */
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonDialogCancel : MonoBehaviour {

		void OnClick () {
			Destroy(transform.parent.gameObject); // destroy confirmation panel.
		}
	}
}
