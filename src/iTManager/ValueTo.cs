/*
 * A typed settings holder for a value tween, turned into an iTween-style Hashtable by ToHastable.
 * Only public instance properties are collected through reflection. That means time, delay,
 * looptype, name, easetype, ignoretimescale, speed and the from_/to_ members. The explicitly
 * implemented interface members are not public on the class, so they never reach the table.
 */
using UnityEngine;
using System.Collections;

namespace iTManager
{
	public class ValueTo : IiTweenProperty
	{
		/// <summary>
		/// Nullable, so a value left unset stays null and is left out of the table.
		/// </summary>
		public float? time{get;set;}
		public float? delay{get;set;}
		/// <summary>
		/// looptype none and easetype linear count as defaults and are omitted.
		/// </summary>
		public iTweenBase.LoopType looptype{get;set;}

		public string name{get;set;}

		public iTweenBase.EaseType easetype{ get;set;}
		//--------------------
		System.Nullable<float> IiTweenProperty.alpha{ get;set;}
		public bool ignoretimescale{ get;set;}
		public System.Nullable<float> speed{ get;set;}
		System.Nullable<float> IiTweenProperty.a{get;set;}
		System.Nullable<float> IiTweenProperty.amount_float{get;set;}
		System.Nullable<UnityEngine.Vector3> IiTweenProperty.amount_Vector3{get;set;}
		AudioClip IiTweenProperty.audioclip{get;set;}
		AudioSource IiTweenProperty.audiosource{get;set;}
		string IiTweenProperty.axis{get;set;}
		System.Nullable<float> IiTweenProperty.b{get;set;}
		iTweenBase.NamedValueColor IiTweenProperty.NamedColorValue{ get;set;}
		System.Nullable<Color> IiTweenProperty.color{get;set;}
		bool IiTweenProperty.includechildren { get;set;}
		bool IiTweenProperty.islocal { get;set;}
		System.Nullable<float>  IiTweenProperty.lookahead{get;set;}
		Transform IiTweenProperty.looktarget_Transform{get;set;}
		System.Nullable<Vector3> IiTweenProperty.looktarget_Vector3{get;set;}
		System.Nullable<float>  IiTweenProperty.looktime{get;set;}
		bool IiTweenProperty.movetopath{get;set;}
		bool IiTweenProperty.orienttopath{get;set;}
		Transform[] IiTweenProperty.path_Transform{get;set;}
		Vector3[] IiTweenProperty.path_Vector3{get;set;}
		System.Nullable<float> IiTweenProperty.pitch{get;set;}
		Transform IiTweenProperty.position_Transform{get;set;}
		System.Nullable<Vector3>  IiTweenProperty.position_Vector3{get;set;}
		System.Nullable<float> IiTweenProperty.r{get;set;}
		Transform IiTweenProperty.rotation_Transform{get;set;}
		System.Nullable<Vector3>  IiTweenProperty.rotation_Vector3{get;set;}
		/// <summary>
		/// The suffix after the underscore is dropped, so from_Color becomes the key "from".
		/// Setting two from_ members makes Hashtable.Add throw on the duplicate key.
		/// </summary>
		public System.Nullable<Color> from_Color{get;set;}
		public System.Nullable<Rect> from_Rect{get;set;}
		public System.Nullable<Vector2> from_Vector2{get;set;}
		public System.Nullable<Vector3> from_Vector3{get;set;}
		public System.Nullable<float> from_float{get;set;}
		System.Nullable<float> IiTweenProperty.g{get;set;}
		Transform IiTweenProperty.scale_Transform{get;set;}
		System.Nullable<Vector3>  IiTweenProperty.scale_Vector3{get;set;}
		Space IiTweenProperty.space {get;set;}
		public System.Nullable<Color> to_Color{get;set;}
		public System.Nullable<Rect> to_Rect{get;set;}
		public System.Nullable<Vector2> to_Vector2{get;set;}
		public System.Nullable<Vector3> to_Vector3{get;set;}
		public System.Nullable<float> to_float{get;set;}

		System.Nullable<float> IiTweenProperty.volume{get;set;}
		System.Nullable<float> IiTweenProperty.x{get;set;}
		System.Nullable<float> IiTweenProperty.y{get;set;}
		System.Nullable<float> IiTweenProperty.z{get;set;}

		/// <summary>
		/// Example: time 1, from_float 0 and to_float 5 give the entries time=1, from=0 and to=5.
		/// </summary>
		public Hashtable ToHastable()
		{
			return iTweenProperty.GetProperties (this);
		}
			
	}
}
