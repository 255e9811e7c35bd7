/*
 * Looks up strings by key in the resource table named after CP6ResourceManager's full type name,
 * inside its own assembly.
 */
using System.Resources;

namespace P6LibDLL
{
    public class CP6ResourceManager
    {
        private ResourceManager m_RM = null;
        public CP6ResourceManager()
        {
            m_RM = new ResourceManager(typeof(CP6ResourceManager));
        }

        public string GetString(string key)
        {
            return m_RM.GetString(key);
        }



    }
}
