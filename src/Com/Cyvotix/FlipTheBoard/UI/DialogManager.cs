using Com.Cyvotix.Framework;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.UI {
	/// <summary>
	/// Adds a dialog panel from its prefab; the dialog's buttons close it by destroying their parent.
	/// </summary>
	public class DialogManager : MonoSingleton<DialogManager> {
		public GameObject dialogParent;
		public GameObject rateUsDialogPrefab;
		public GameObject resetProgressDialogPrefab;

		public void ShowRateUsDialog() {
			NGUITools.AddChild(dialogParent, rateUsDialogPrefab);
		}

		/// <summary>
		/// The dialog's first label takes the title and its second the text.
		/// </summary>
		public void ShowResetProgressConfirmation() {
			UILabel[] labels = NGUITools.AddChild(dialogParent, resetProgressDialogPrefab).GetComponentsInChildren<UILabel>();
			labels[0].text = PhrasesStorage.Instance.resetProgressTitle;
			labels[1].text = PhrasesStorage.Instance.resetProgressText;
		}
	}
}
