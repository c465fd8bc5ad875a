/*
 * Builds an iTween argument Hashtable from any IiTweenProperty by reading its public instance
 * properties through reflection. Each name is cut at its first underscore, and a value is added
 * only when it differs from the type's default case. Properties of types outside the listed ones
 * are never added.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace iTManager
{
	public class iTweenProperty
	{
		public static Hashtable GetProperties(IiTweenProperty pro)
		{
			Hashtable hasht = new Hashtable ();
			PropertyInfo[] propertyInfos = pro.GetType ().GetProperties (BindingFlags.Public|BindingFlags.Instance);
			foreach(PropertyInfo p in propertyInfos)
			{
				string name = p.Name;
				object value = p.GetValue(pro,null);
				Type type = p.PropertyType;
				// "to_Vector3" becomes "to". Two properties that reduce to the same name make Add
				// throw ArgumentException.
				if(name.Contains("_"))
					name = name.Split ('_')[0];
				// Each line is its own && clause joined by ||. Enums are kept unless linear, none
				// or _Color; Space only when World; strings when non-empty; bools when true, plus
				// includechildren and movetopath even when false; nullables and arrays when
				// non-null.
				if(type.Equals(typeof(iTweenBase.EaseType)) && (iTweenBase.EaseType)value!=iTweenBase.EaseType.linear || //Ease Type is Enum
				   type.Equals(typeof(iTweenBase.LoopType)) && (iTweenBase.LoopType)value!=iTweenBase.LoopType.none || //Loop Type is Enum
				   type.Equals(typeof(iTweenBase.NamedValueColor)) && (iTweenBase.NamedValueColor)value!=iTweenBase.NamedValueColor._Color ||
				   type.Equals(typeof(Space)) && (Space)value==Space.World ||
				   type.Equals(typeof(System.String)) && value!=null && (System.String)value!=String.Empty ||
				   type.Equals(typeof(bool)) && ((bool)value==true || (name=="includechildren" || name=="movetopath") && (bool)value==false) ||  //includechildren and movetopath includes false on iTween Version--> AddiTweenComponent case
				   (type.Equals(typeof(System.Nullable<float>)) || 
				   type.Equals(typeof(System.Nullable<Color>)) || 
				   type.Equals(typeof(System.Nullable<Rect>)) || 
				   type.Equals(typeof(System.Nullable<Vector2>)) || 
				   type.Equals(typeof(System.Nullable<Vector3>)) ||
				   type.Equals(typeof(Vector3[])) ||
				   type.Equals(typeof(Transform[])) ) && value!=null
				)
					hasht.Add(name, value);

			}

			return hasht;
		}
	}


}
