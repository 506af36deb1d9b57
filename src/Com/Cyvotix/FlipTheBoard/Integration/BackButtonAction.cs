/*
 * Maps the Android back key, which Unity reports as Escape, to one UI navigation button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Com.Cyvotix.FlipTheBoard.UI;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    [Serializable]
    public class BackButtonAction : MonoBehaviour
	{
		public BackButtonAction()
		{
		}

		private void Update()
		{
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape)) {	
				// Candidates are listed in priority order and looked up under the UI camera. Only
				// the first one present is clicked, so at most one navigation happens per key
				// press.
				List<IButtonOnClick> allButtons = new List<IButtonOnClick>();
				allButtons.Add(UICamera.mainCamera.GetComponentInChildren<ButtonToMainMenu>());
				allButtons.Add(UICamera.mainCamera.GetComponentInChildren<ButtonToLevelPacksListFromGrid>());
				allButtons.Add(UICamera.mainCamera.GetComponentInChildren<ButtonBackToCurrentLevelPackGrid>());
				allButtons.Add(UICamera.mainCamera.GetComponentInChildren<ButtonReloadCurrentLevel>());

				
				foreach (IButtonOnClick button in allButtons) 
				{
					if (button != null)
					{
						button.OnClick();					
						break;
					}
				}
			} 
		}
	}
}
