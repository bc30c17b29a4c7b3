/*
 * Declares inspector attributes for Spine fields: an abstract base with shared options that
 * derived attributes inherit, allowed once per field, and an attribute that records which field
 * holds the atlas asset.
 */
using UnityEngine;

namespace Spine.Unity {
	[System.AttributeUsage(
		System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	abstract public class SpineAttributeBase : PropertyAttribute {
		public bool fallbackToTextField = false;
		public string dataField = string.Empty;
		public string startsWith = string.Empty;
		public bool includeNone = true;
	}
	public class SpineAtlasRegion : PropertyAttribute {
		public string atlasAssetField;

		public SpineAtlasRegion (string atlasAssetField = "") {
			this.atlasAssetField = atlasAssetField;
		}
	}
}
