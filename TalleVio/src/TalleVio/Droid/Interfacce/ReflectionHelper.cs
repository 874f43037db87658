/*
 * Registered with the Xamarin.Forms dependency service, it looks up a public method or property of
 * a given type by its exact name.
 */
using System.Reflection;
using System;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ReflectionHelper))]

namespace TalleVio.Droid.Interfacce
{
    public class ReflectionHelper : IReflectionHelper
    {
        public MethodInfo GetMethodInfo(Type type, string methodName)
        {
            return type.GetMethod(methodName);
        }

        public PropertyInfo GetPropertyInfo(Type type, string propertyName)
        {
            return type.GetProperty(propertyName);
        }
    }
}
