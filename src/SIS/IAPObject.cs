using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SIS
{
	#region CLASSES
	/// <summary>
	/// IAP object.
	/// </summary>
	[System.Serializable]
	public class IAPObject
	{
		/// <summary>
		/// ID of the object.
		/// </summary>
		public string id;
		/// <summary>
		/// Title of the object (can be any string).
		/// </summary>
		public string title;
		/// <summary>
		/// Description of the object (can be any string).
		/// </summary>
		public string description;
		/// <summary>
		/// Fetch real price from store(Google or Apple store).
		/// </summary>
		public bool fetch;
		/// <summary>
		/// String containing the real price (e.g: 5.00$).
		/// </summary>
		public string realPrice;
		/// <summary>
		/// Icon of the object.
		/// </summary>
		public Sprite icon;
		/// <summary>
		/// IAP type (e.g: Consumable, NonConsumable, Subscription).
		/// </summary>
		public IAPType editorType;
		/// <summary>
		/// Requirement for this IAP (e.g: minimum level to access this IAP).
		/// </summary>
		public IAPRequirement req = new IAPRequirement();
		/// <summary>
		/// Virtual Price (ex: How much can you get with this IAP).
		/// </summary>
		public List<IAPCurrency> virtualPrice = new List<IAPCurrency>();
		/// <summary>
		/// Helper for editor.
		/// </summary>
		public bool platformFoldout;
		/// <summary>
		/// Count usage (repeat count).
		/// </summary>
		public int usageCount = 1;
	}
	#endregion

}
