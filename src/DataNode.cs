/*
 * Fills marked properties automatically. Init finds each public property on the target that
 * carries this attribute, creates an instance of its type with the parameterless constructor,
 * fills that instance the same way, and then assigns it.
 */
using System;
using System.Reflection;

public class DataNode : Attribute
{
    public static void Init(object target)
    {
        PropertyInfo[] properties = target.GetType().GetProperties();
        for (int i = 0, iMax = properties.Length; i < iMax; ++i)
        {
            if (properties[i].GetCustomAttributes(typeof(DataNode), true).Length > 0)
            {
                CreateInstance(target, properties[i]);
            }
        }
    }

    static void CreateInstance(object target, PropertyInfo property)
    {
        object instance = Activator.CreateInstance(property.PropertyType);
        Init(instance);
        property.SetValue(target, instance, null);
    }

    static object GetValueSafe(PropertyInfo self, object obj, object[] index)
    {
        return self.GetValue(obj, index);
    }
}
