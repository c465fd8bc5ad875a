// Stand-in for Unity UI (Image, Text, GridLayoutGroup) and its event system's raycast: every
// active object with a raycast-target Image or Text whose rect (world position +- sizeDelta/2)
// holds the pointer, topmost (last drawn) first.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity, hits test world position ± half sizeDelta, ignoring pivot and scale, in
    /// reverse Engine.AllObjects order rather than depth order.
    /// </summary>
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    /// <summary>
    /// Holds only the settings here and lays out no children, unlike Unity's GridLayoutGroup.
    /// </summary>
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy).Reverse())
            {
                if (!go.GetComponents<Graphic>().Any(g => g.raycastTarget)) continue;
                Vector3 p = go.transform.position;
                Vector2 half = go.transform.sizeDelta * 0.5f;
                Vector2 at = eventData.position;
                if (at.x >= p.x - half.x && at.x <= p.x + half.x && at.y >= p.y - half.y && at.y <= p.y + half.y)
                    raycastResults.Add(new RaycastResult { gameObject = go });
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
