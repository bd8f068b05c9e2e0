/*
 * Raises ONClick when the mouse is pressed and released over this object's collider.
 */
using System;
using UnityEngine;

namespace TapsellPlusSDK {

	#region ClickHandler
	public class ClickHandler : MonoBehaviour {
		public event Action ONClick;
		private void OnMouseUpAsButton() {
			if (this.ONClick != null) {
				this.ONClick();
			}
		}
	}
	#endregion
}
