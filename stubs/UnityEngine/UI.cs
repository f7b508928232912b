// Stands in for UnityEngine.UI: the components hold their values; nothing is drawn or laid out.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Material m_Material;
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        /// <summary>
        /// A null material stays null in this stub; Unity's getter falls back to the default
        /// material.
        /// </summary>
        public virtual Material material { get { return m_Material; } set { m_Material = value; } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return gameObject.GetComponent<RectTransform>(); } }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public override Texture mainTexture { get { return overrideSprite == null ? null : overrideSprite.texture; } }

        internal override void OnPlaceholderCreated()
        {
            if (m_Sprite == null) m_Sprite = Sprite.Blank(gameObject.name);
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        [SerializeField] bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            // This stub only stores the flag; Unity's setter also updates the toggle's group and
            // fires onValueChanged.
            set { m_IsOn = value; }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }
}
