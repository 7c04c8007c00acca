/*
 * Gives generated dynamic types a readable ToString that lists every public instance property as
 * "{Name=value, ...}", reading the values by reflection at call time.
 */
using System.Text;
using System.Reflection;

namespace System.Linq.Dynamic
{
    public abstract class DynamicClass
    {
        protected DynamicClass()
        {
        }

        public override string ToString()
        {
            PropertyInfo[] props = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            for (int i = 0; i < props.Length; i++)
            {
                if (i > 0)
                    sb.Append(", ");
                sb.Append(props[i].Name);
                sb.Append("=");
                // GetValue runs each property getter; a null value appends nothing, so it prints
                // as "Name=".
                sb.Append(props[i].GetValue(this, null));
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
}
