using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.IO;

namespace XnaAssignments
{
    //loads textures by name through the content manager and keeps them for reuse
    public class TextureTable
    {
        private ContentManager m_Content;
        private Dictionary<string, Texture2D> m_Textures = new Dictionary<string, Texture2D>();

        public TextureTable(ContentManager content)
        {
            m_Content = content;
        }

        //the loaded texture, or null if the name has none
        public Texture2D FindTexture(string name)
        {
            Texture2D tex;
            m_Textures.TryGetValue(name, out tex);
            return tex;
        }

        public void LoadTexture(string name)
        {
            // Each name is tried once; a name with no texture is kept as null.
            if (m_Textures.ContainsKey(name))
                return;

            // As for the font, the path relative to the content root comes first, and the path
            // with the "Content/" prefix is used otherwise.
            string path = "Resources/Textures/" + name;
            if (!File.Exists(path + ".xnb"))
                path = "Content/" + path;

            Texture2D tex = null;
            try
            {
                tex = m_Content.Load<Texture2D>(path);
            }
            catch (ContentLoadException)
            {
            }
            m_Textures[name] = tex;
        }
    }
}
