// Stand-in for the renderer: the screen as text. It lists the visible objects of the scene with
// what they show (label texts, sprite names, skeletons, playing sounds), and the panels that the
// code has shown, indented under their parents.
using System.Collections.Generic;
using System.Text;
using Spine.Unity;

namespace UnityEngine
{
    public static class ScreenText
    {
        public static string Read()
        {
            StringBuilder text = new StringBuilder();
            foreach (GameObject root in GameObject.scene.ToArray())
                if (root.transform.parent == null) Write(root, 0, text);
            return text.ToString();
        }

        /// <summary>The visible objects named so, in scene order.</summary>
        public static List<GameObject> Find(string name)
        {
            return GameObject.scene.FindAll(o => (o.name == name || o.name == name + "(Clone)") && o.activeInHierarchy);
        }

        static bool Write(GameObject o, int depth, StringBuilder text)
        {
            if (!o.activeSelf) return false;
            StringBuilder children = new StringBuilder();
            bool anyChild = false;
            foreach (Transform child in o.transform.children.ToArray()) anyChild |= Write(child.gameObject, depth + 1, children);
            string content = Content(o);
            if (content.Length == 0 && !o.shownByCode && !anyChild) return false;
            text.Append(new string(' ', depth * 2)).Append(o.name).Append(content.Length > 0 ? ":" + content : "").Append('\n').Append(children);
            return true;
        }

        static string Content(GameObject o)
        {
            StringBuilder c = new StringBuilder();
            foreach (Component component in o.components)
            {
                if (component is UILabel label && label.text.Length > 0)
                {
                    TypewriterEffect typewriter = o.Find<TypewriterEffect>();
                    c.Append(" \"").Append((typewriter != null ? typewriter.shown : label.text).Replace("\n", " / ")).Append('"');
                }
                else if (component is UISprite sprite && (sprite.spriteName.Length > 0 || sprite.fillAmount < 1f))
                {
                    c.Append(" [").Append(sprite.spriteName);
                    if (sprite.fillAmount < 1f) c.Append(sprite.spriteName.Length > 0 ? " " : "").Append(Mathf.RoundToInt(sprite.fillAmount * 100)).Append('%');
                    if (sprite.color.r < 1f) c.Append(" grey");
                    c.Append(']');
                }
                else if (component is SkeletonAnimation skel && skel.skeletonDataAsset != null)
                {
                    c.Append(" <").Append(skel.skeletonDataAsset.name).Append(':').Append(skel.Skeleton.Skin).Append(' ').Append(skel.AnimationName).Append('>');
                }
                else if (component is AudioSource audio && audio.isPlaying)
                {
                    c.Append(" (sound ").Append(audio.clip.name).Append(')');
                }
            }
            return c.ToString();
        }
    }
}
