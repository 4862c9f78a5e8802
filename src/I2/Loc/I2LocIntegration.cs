/*
 * Declares localisation types in the I2.Loc namespace: a parameter lookup interface, translation
 * flags, spreadsheet update modes, a translation request struct, term types and a bundle loading
 * interface, none with logic.
 */
using System;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		string GetParameterValue( string Param);
	}
	public enum TranslationFlag : byte
	{
		AutoTranslated_Normal	= 0b01,
		AutoTranslated_Touch	= 0b10,
		/// <summary>
		/// 0xff sets every bit of the byte, so it includes both flags above.
		/// </summary>
		AutoTranslated_All		= 0xff,
	}

	public enum eLanguageDataFlags
	{
		DISABLED = 0x01
	};

	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms,
	}

	public struct TranslationRequest
	{
		public string Term;
		public string Text;
		public string LanguageCode;

		public string[] TargetLanguagesCode;
		public string[] Results;
	}

	public enum eTermType
	{
		Text,
		Font,
		Texture,
		AudioClip,
		GameObject,
		Sprite,
		Material,
		Object
	}

	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T> (string path) where T:UnityEngine.Object;
	}
}
