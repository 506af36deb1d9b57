/*
 * Whenever this object is enabled, shows only the title object that matches the current level
 * pack, using a name-to-object map built in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class DIsplayPackNameController : MonoBehaviour {
	
		public GameObject cityName;
		public GameObject factoryName;
		public GameObject labName;
		public GameObject cottageTownName;
		
		private IDictionary<string, GameObject> _packNames;
		
		void Awake () {
			_packNames = new Dictionary<string, GameObject>();
			_packNames["City"] = cityName;
			_packNames["Factory"] = factoryName;
			_packNames["Laboratory"] = labName;
			_packNames["CottageTown"] = cottageTownName;
		}
		
		public void OnEnable () {
			foreach (KeyValuePair<string, GameObject> pair in _packNames) {
				pair.Value.Disable();
			}
			// A CurrentLevelPackName outside the four keys throws KeyNotFoundException, and by
			// then every title is already hidden.
			_packNames[UIManager.Instance.CurrentLevelPackName].Enable();
		}
	}
}
