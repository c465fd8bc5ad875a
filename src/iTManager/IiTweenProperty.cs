/*
 * A typed set of tween options, where each option is a settable property and ToHastable returns
 * them as a Hashtable. Value-type options are nullable, so an option that was never set stays null
 * and can be told apart from zero. Some options accept more than one kind of value, such as
 * position, rotation, scale, looktarget, path, from, to and amount. Each of these is split into
 * one property per type, and a name suffix such as _Transform, _Vector3 or _float marks the type.
 */
using UnityEngine;
using System.Collections;

namespace iTManager
{
    public interface IiTweenProperty
    {
        System.Nullable<float> a { get; set; }

        System.Nullable<float> alpha { get; set; }

        System.Nullable<float> amount_float { get; set; }

        System.Nullable<Vector3> amount_Vector3 { get; set; }

        AudioClip audioclip { get; set; }

        AudioSource audiosource { get; set; }

        string axis { get; set; }

        System.Nullable<float> b { get; set; }

        System.Nullable<Color> color { get; set; }

        System.Nullable<float> delay { get; set; }

        iTweenBase.EaseType easetype { get; set; }

        System.Nullable<Color> from_Color { get; set; }

        System.Nullable<Rect> from_Rect { get; set; }

        System.Nullable<Vector2> from_Vector2 { get; set; }

        System.Nullable<Vector3> from_Vector3 { get; set; }

        System.Nullable<float> from_float { get; set; }

        System.Nullable<float> g { get; set; }

        /// <summary>
        /// The plain bool and enum options cannot be left unset; each one always carries a value,
        /// which is false or the enum's default value when not assigned.
        /// </summary>
        bool ignoretimescale { get; set; }

        bool includechildren { get; set; }

        bool islocal { get; set; }

        System.Nullable<float> lookahead { get; set; }

        Transform looktarget_Transform { get; set; }

        System.Nullable<Vector3> looktarget_Vector3 { get; set; }

        System.Nullable<float> looktime { get; set; }

        iTweenBase.LoopType looptype { get; set; }

        bool movetopath { get; set; }

        string name { get; set; }

        bool orienttopath { get; set; }

        /// <summary>
        /// A path is given either as Transforms in path_Transform or as points in path_Vector3.
        /// </summary>
        Transform[] path_Transform { get; set; }

        Vector3[] path_Vector3 { get; set; }

        System.Nullable<float> pitch { get; set; }

        Transform position_Transform { get; set; }

        System.Nullable<Vector3> position_Vector3 { get; set; }

        System.Nullable<float> r { get; set; }

        Transform rotation_Transform { get; set; }

        System.Nullable<Vector3> rotation_Vector3 { get; set; }

        Transform scale_Transform { get; set; }

        System.Nullable<Vector3> scale_Vector3 { get; set; }

        Space space { get; set; }

        System.Nullable<float> speed { get; set; }

        System.Nullable<float> time { get; set; }

        System.Nullable<Color> to_Color { get; set; }

        System.Nullable<Rect> to_Rect { get; set; }

        System.Nullable<Vector2> to_Vector2 { get; set; }

        System.Nullable<Vector3> to_Vector3 { get; set; }

        System.Nullable<float> to_float { get; set; }

        System.Nullable<float> volume { get; set; }

        System.Nullable<float> x { get; set; }

        System.Nullable<float> y { get; set; }

        System.Nullable<float> z { get; set; }

        Hashtable ToHastable();

        iTweenBase.NamedValueColor NamedColorValue { get; set; }
    }
}
