/*
 * Serializable pair of category and item identifiers for a customization item, with field-wise
 * comparison and a readable text form.
 */
using System;
using UnityEngine;

namespace CalsaLio.API
{
	[Serializable]
	public class CustomizationID
	{
		public string categoryID;
		public string itemID;

		public CustomizationID() { }
		
		public CustomizationID(string categoryID, string itemID)
		{
			this.categoryID = categoryID;
			this.itemID = itemID;
		}

		/// <summary>
		/// Both fields must match by string value; a null other throws NullReferenceException.
		/// </summary>
		public bool Equals(CustomizationID other)
		{
			return categoryID == other.categoryID && itemID == other.itemID;
		}

		public override string ToString()
		{
			return $"Category: {categoryID}; Item: {itemID}";
		}
	}
}
