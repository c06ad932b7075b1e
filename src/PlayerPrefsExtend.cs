using UnityEngine;
using System.Reflection;
using System;

/// <summary>
/// Persists the public fields of an object as separate encrypted preference entries keyed
/// "name.FieldName"; GetValue&lt;T&gt; reads them back under the same keys.
/// </summary>
public static class PlayerPrefsExtend
{
	public static void Save(string name, object o)
	{
 
		//get the type of the instance
		Type type = o.GetType();
		
		//get all public fields
		FieldInfo[] fields = type.GetFields();
		// Only string, int/long and float fields are stored; fields of any other type are silently
		// skipped.
		for(int i = 0; i < fields.Length; i++)
		{
			//create save name
			string fieldSaveName = name + "." + fields[i].Name;
			
			//check the type of the field
			switch(fields[i].FieldType.Name)
			{
				case "String":
					//use secure string method
					CryptoPrefs.SetString(fieldSaveName, Convert.ToString(fields[i].GetValue(o)));
					break;
				case "Int32":
				case "Int64":
				case "Int":
				case "uInt":
					//use set int method
					CryptoPrefs.SetInt(fieldSaveName, Convert.ToInt32(fields[i].GetValue(o)));
					break;
				case "Single":
				case "Float":
					//set float
					CryptoPrefs.SetFloat(fieldSaveName, (float)fields[i].GetValue(o));
					break;
			}
		}
	}
	 
	/// <summary>
	/// T needs a parameterless constructor; keys that were never saved come back as empty string or
	/// zero.
	/// </summary>
	public static T GetValue<T>(string name) where T : new()
	{
		//create new return type
		T returnValue = new T();
		
		Type type = returnValue.GetType();
		
		//get all public fields
		FieldInfo[] fields = type.GetFields();
		for(int i = 0; i < fields.Length; i++)
		{
			//create trace name
			string fieldSaveName = name + "." + fields[i].Name;
			
			//check the type of the field
			switch(fields[i].FieldType.Name)
			{
				case "String":
					//use string type
					fields[i].SetValue(returnValue, CryptoPrefs.GetString(fieldSaveName, string.Empty));
					break;
				case "Int32":
				case "Int64":
				case "Int":
				case "uInt":
					//use int
					fields[i].SetValue(returnValue, Convert.ChangeType(CryptoPrefs.GetInt(fieldSaveName, 0), fields[i].FieldType));			
					break;
				case "Single":
				case "Float":
					//get float
					fields[i].SetValue(returnValue, CryptoPrefs.GetFloat(fieldSaveName, 0.0f));
					break;
			}		
		}
		
		//finally return the value
		return returnValue;
	}
	
}
