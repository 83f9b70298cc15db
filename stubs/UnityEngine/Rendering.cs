// Stand-in of the Unity engine, written for BBQ Dad from the scripts' calls (not Unity's code):
// what is drawn. There is no renderer here: textures, materials and text only hold their values.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    // each renderer has its own material, a copy of its original's after Instantiate
    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public int fontSize;
        public Vector2 pixelOffset;
    }
}
