using System.Text;
using System.Resources;

namespace P6LibDLL
{
    public class CP6ResourceManager
    {
        private ResourceManager m_RM = null;
        public CP6ResourceManager()
        {
            // This reads resources named after this type's full name in its assembly. A missing
            // key returns null.
            m_RM = new ResourceManager(typeof(CP6ResourceManager));
        }

        public string GetString(string key)
        {
            string ret = m_RM.GetString(key);
            return ret;
        }



    }
}
