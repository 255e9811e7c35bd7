/*
 * Gives component-model properties localized display names and descriptions.
 * GlobalizedPropertyAttribute marks a class with a resource table, and marks a property with
 * resource keys and an optional table. GlobalizedPropertyDescriptor wraps an existing
 * PropertyDescriptor and passes every value operation through to it. It replaces only DisplayName
 * and Description, which GetResourceString looks up first in the component's own assembly and then
 * in the library's shared string table. Both results are kept on the descriptor after lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

namespace P6LibDLL
{
    /// <summary>
    /// Allowed at most once per class or property, and inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class GlobalizedPropertyAttribute : System.Attribute
    {
        private string resourceName;
        private string resourceDescription;
        private string resourceTable;
        private string editor;
        private bool ltr;

        /// <summary>
        /// Every field starts as "", so a key or table left unset reads as empty and the descriptor
        /// falls back to its defaults.
        /// </summary>
        public GlobalizedPropertyAttribute(string name)
		{
            resourceName = "";
            resourceDescription = "";
            resourceTable = "";
            editor = "";
            ltr = false;
			resourceName = name;
		}

        public GlobalizedPropertyAttribute()
        {
            resourceName = "";
            resourceDescription = "";
            resourceTable = "";
            editor = "";
            ltr = false;
        }

        public string Name
        {
            get { return resourceName; }
            set { resourceName = value; }
        }

        public string Description
        {
            get { return resourceDescription; }
            set { resourceDescription = value; }
        }

        public string Table
        {
            get { return resourceTable; }
            set { resourceTable = value; }
        }

        public string Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        public bool LTR
        {
            get { return ltr; }
            set { ltr = value; }
        }

    }









    public partial class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// All value operations and the default display name are delegated to this descriptor.
        /// </summary>
        private PropertyDescriptor basePropertyDescriptor;
        /// <summary>
        /// Lookup cache: DisplayName looks the name up again while this is empty.
        /// </summary>
        private string localizedName;
        /// <summary>
        /// Lookup cache: Description looks the text up again only while this is null.
        /// </summary>
        private string localizedDescription;

        /// <summary>
        /// base(oPropertyDescriptor) copies the wrapped descriptor's name and attributes into this
        /// one.
        /// </summary>
        public GlobalizedPropertyDescriptor(PropertyDescriptor oPropertyDescriptor)
            : base(oPropertyDescriptor)
        {
            this.basePropertyDescriptor = oPropertyDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return this.basePropertyDescriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get
            {
                return this.basePropertyDescriptor.ComponentType;
            }
        }

        /// <summary>
        /// Works out a table and key, then tries up to three lookups. For property Speed on class
        /// Ns.Motor with no attributes, the table is "Ns.Motor" and the key is "Speed" or
        /// "Speed.Description". Failing that, GlobalStrings is tried with "Motor.Speed" and then
        /// "Speed". Finally a name request returns "Speed" and a description request returns "".
        /// </summary>
        public string GetResourceString(bool IsDescription)
        {
            string key;
            string ret;
            string tableName = null;
            ret = null;
            Attribute attribute1;
            object[] _customAttributes = null;
            Attribute _innerAttr = null;
            System.Collections.IEnumerator enumerator1 = null;
            attribute1 = null;
            //
            // Retrieve the name of the table from the class attribute.
            //
            ResourceManager resourceManager1;
            string text;
            tableName = "";
            // For the class-level table the last matching attribute wins, and only that exact
            // attribute type is matched, not subclasses of it.
            _customAttributes = this.ComponentType.GetCustomAttributes(true);
            foreach (object o in _customAttributes)
            {
                _innerAttr = (Attribute)o;
                if (_innerAttr.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    tableName = ((GlobalizedPropertyAttribute)_innerAttr).Table;
            }


            enumerator1 = this.basePropertyDescriptor.Attributes.GetEnumerator();

            key = "";

            // The property-level attribute supplies the key for this kind of request, and its
            // Table, when set, overrides the class table.
            while (enumerator1.MoveNext())
            {
                attribute1 = (Attribute)enumerator1.Current;
                if (attribute1.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                {
                    if (IsDescription)
                    {
                        key = ((GlobalizedPropertyAttribute)attribute1).Description;
                    }
                    else
                    {
                        key = ((GlobalizedPropertyAttribute)attribute1).Name;
                    }
                    if (!string.IsNullOrEmpty(((GlobalizedPropertyAttribute)attribute1).Table))
                        tableName = ((GlobalizedPropertyAttribute)attribute1).Table;

                }
            }
            //
            // Make sure we found something to use as the resource via the attribute
            //
            if (tableName.Length == 0)
            {
                //
                // If not, use the class name as the table name.
                //
                tableName = this.basePropertyDescriptor.ComponentType.Namespace + "." + this.basePropertyDescriptor.ComponentType.Name;
            }
            //
            // Get the display Name or Description. 
            //
            if (key.Length == 0)
            {
                // An attribute that sets Name but not Description leaves the description key
                // empty, so that key defaults to DisplayName plus ".Description".
                key = this.basePropertyDescriptor.DisplayName;
                if (IsDescription)
                {
                    key = key + ".Description";
                }
            }

            //
            // Create the resource manager for the Table and the parent assembly
            //
            resourceManager1 = new ResourceManager(tableName, this.basePropertyDescriptor.ComponentType.Assembly);

            // The table is loaded from the component type's assembly, so each assembly carries its
            // own tables; a missing table yields null here rather than an exception.
            text = SafeGetString(resourceManager1, key);

            if (!string.IsNullOrEmpty(text))
            {
                ret = text;
            }
            else
            {
                // The fallback table lives in this library's own assembly and is tried first with
                // the class name as a key prefix.
                tableName = "P6LibDLL.GlobalStrings";
                resourceManager1 = new ResourceManager(tableName, typeof(GlobalizedPropertyDescriptor).Assembly);
                //
                // Fetch Localized text for the key ClassName.PropertyName.[Description]
                //
                text = SafeGetString(resourceManager1, this.basePropertyDescriptor.ComponentType.Name + "." + key);
                if (!string.IsNullOrEmpty(text))
                {
                    ret = text;
                }
                else
                {
                    //
                    // If not found, fetch Localized text for the key PropertyName.[Description]
                    //
                    text = SafeGetString(resourceManager1, key);
                    if (!string.IsNullOrEmpty(text))
                    {
                        ret = text;
                    }
                    else
                    {
                        //
                        // If that fails, use the name if its a name request, or blank if its a desctiption request.
                        //
                        if (IsDescription)
                        {
                            // A description with no text anywhere is blank rather than showing its
                            // key.
                            ret = "";
                        }
                        else
                        {
                            ret = key;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The manager's string for key, or null when the key or the whole table is missing.
        /// </summary>
        private static string SafeGetString(ResourceManager resourceManager, string key)
        {
            try
            {
                return resourceManager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        public override string DisplayName
        {
            get
            {
                // Looked up again on each call while the cached name is null or empty.
                if (string.IsNullOrEmpty(this.localizedName))
                {
                    this.localizedName = this.GetResourceString(false);
                }
                return this.localizedName;
            }
        }

        public override string Description
        {
            get
            {
                //
                // If we haven't looked it up, then do so.
                //
                if (this.localizedDescription == null)
                {
                    // GetResourceString gives "" rather than null when no description exists, so
                    // that result is cached and no later lookup happens.
                    this.localizedDescription = this.GetResourceString(true);
                }
                //
                // return the Description
                //
                return this.localizedDescription;
            }
        }

        /// <summary>
        /// Value reads and writes go straight to the wrapped descriptor; only the displayed text is
        /// localized.
        /// </summary>
        public override object GetValue(object component)
        {
            return this.basePropertyDescriptor.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get
            {
                return this.basePropertyDescriptor.IsReadOnly;
            }
        }

        public override string Name
        {
            get
            {
                return this.basePropertyDescriptor.Name;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return this.basePropertyDescriptor.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
            this.basePropertyDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return this.basePropertyDescriptor.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            this.basePropertyDescriptor.SetValue(component, value);
        }


    }
}
