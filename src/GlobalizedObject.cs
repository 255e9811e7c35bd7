/*
 * Supplies its own type description, so tools reading properties through ICustomTypeDescriptor get
 * each property wrapped in a GlobalizedPropertyDescriptor. The first call to either GetProperties
 * overload builds that wrapped list from the default descriptors and caches it in globalizedProps.
 * The attribute-filtered overload then selects from that cache. Events, converters, editors and
 * the default property come from TypeDescriptor's default lookup, while the attribute, class-name
 * and component-name members return fixed values.
 */
namespace P6LibDLL
{
	public class GlobalizedObject : System.ComponentModel.ICustomTypeDescriptor
	{
		private string m_Name;
		private int m_intValue;
		private string m_StrValue;
		private string m_DisplayName;
		/// <summary>
		/// Shared by both GetProperties overloads and never rebuilt once set, so later calls always
		/// see the first list built.
		/// </summary>
		private System.ComponentModel.PropertyDescriptorCollection globalizedProps;
		[System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		[System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
		public string DisplayName
		{
			get
			{
				return m_DisplayName;
			}
			set
			{
				m_DisplayName = value;
			}
		}
		[System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
		public string StringValue { get; set; }
		/// <summary>
		/// Returns null rather than the class attributes.
		/// </summary>
		public virtual System.ComponentModel.AttributeCollection GetAttributes()
		{
			return null;
		}
		public virtual string GetClassName()
		{
			return "";
		}
		public virtual string GetComponentName()
		{
			return "ComponentName";
		}
		public virtual System.ComponentModel.TypeConverter GetConverter()
		{
			return System.ComponentModel.TypeDescriptor.GetConverter(this, true);
		}
		public virtual System.ComponentModel.EventDescriptor GetDefaultEvent()
		{
			return System.ComponentModel.TypeDescriptor.GetDefaultEvent(this, true);
		}
		public virtual System.ComponentModel.PropertyDescriptor GetDefaultProperty()
		{
			return System.ComponentModel.TypeDescriptor.GetDefaultProperty(this, true);
		}
		public virtual object GetEditor(System.Type editorBaseType)
		{
			return System.ComponentModel.TypeDescriptor.GetEditor(this, editorBaseType, true);
		}
		public virtual System.ComponentModel.EventDescriptorCollection GetEvents()
		{
			return System.ComponentModel.TypeDescriptor.GetEvents(this, true);
		}
		public virtual System.ComponentModel.EventDescriptorCollection GetEvents(System.Attribute[] attributes)
		{
			return System.ComponentModel.TypeDescriptor.GetEvents(this, attributes, true);
		}
		public virtual System.ComponentModel.PropertyDescriptorCollection GetProperties()
		{
			System.ComponentModel.PropertyDescriptorCollection properties = null;
			System.Collections.IEnumerator enum2 = null;
			System.ComponentModel.PropertyDescriptor propDesc = null;
			if (globalizedProps == null)
			{
				// Passing true makes TypeDescriptor skip this object's own ICustomTypeDescriptor;
				// without it the call would come back into GetProperties and recurse.
				properties = System.ComponentModel.TypeDescriptor.GetProperties(this, true);
				// A collection made from null starts empty and is not read-only, so Add is
				// allowed.
				globalizedProps = new System.ComponentModel.PropertyDescriptorCollection(null);
				enum2 = properties.GetEnumerator();
				try
				{
					while (enum2.MoveNext())
					{
						propDesc = ((System.ComponentModel.PropertyDescriptor) enum2.Current);
						globalizedProps.Add(new GlobalizedPropertyDescriptor(propDesc));
					}
					
				}
				finally
				{
					// The non-generic enumerator need not be disposable, so it is disposed only
					// when it implements IDisposable, as foreach does.
					System.IDisposable disposeEnum = enum2 as System.IDisposable;
					if (disposeEnum != null)
					{
						disposeEnum.Dispose();
					}
				}
			}
			return globalizedProps;
		}
		/// <summary>
		/// Builds the same cached list as GetProperties() when needed, and returns the
		/// descriptors in it that match every one of the given attributes.
		/// </summary>
		public virtual System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{
			System.ComponentModel.PropertyDescriptorCollection properties = null;
			System.Collections.IEnumerator enum2 = null;
			System.ComponentModel.PropertyDescriptor propDesc = null;
			System.ComponentModel.PropertyDescriptorCollection result;
			if (globalizedProps == null)
			{
				properties = System.ComponentModel.TypeDescriptor.GetProperties(this, true);
				globalizedProps = new System.ComponentModel.PropertyDescriptorCollection(null);
				enum2 = properties.GetEnumerator();
				try
				{
					while (enum2.MoveNext())
					{
						propDesc = ((System.ComponentModel.PropertyDescriptor) enum2.Current);
						globalizedProps.Add(new GlobalizedPropertyDescriptor(propDesc));
					}
					
				}
				finally
				{
					System.IDisposable disposeEnum = enum2 as System.IDisposable;
					if (disposeEnum != null)
					{
						disposeEnum.Dispose();
					}
				}
			}
			result = globalizedProps;
			// A null array returns the cached collection itself. Any other array gets a new
			// collection, and an empty array yields every descriptor because a match on no
			// attributes is true.
			if (attributes != null)
			{
				result = new System.ComponentModel.PropertyDescriptorCollection(null);
				foreach (System.ComponentModel.PropertyDescriptor globalizedProp in globalizedProps)
				{
					// Contains with an array is true only when the descriptor has each listed
					// attribute.
					if (globalizedProp.Attributes.Contains(attributes))
					{
						result.Add(globalizedProp);
					}
				}
			}
			return result;
		}
		public virtual object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
		{
			// Each descriptor's owner is this instance, so values read or set through the
			// descriptors act on it.
			return this;
		}
	}
}
