// Stands in for part of the Android runtime: the Java interop layer (Java.Lang, Java.IO, Java.Util, Android.Runtime).
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();
        static long next;
        IntPtr handle;
        internal object Value;
        public Object() { }
        internal Object(object value) { Value = value; }
        public IntPtr Handle { get { lock (handles) { if (handle == IntPtr.Zero) { handle = new IntPtr(++next); handles[handle] = this; } } return handle; } }
        public Class Class => Class.Of(GetType());
        /// <summary>
        /// The transfer argument is ignored here; in Mono.Android it decides whether the JNI
        /// reference is taken over or left to the caller.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class => (T)Find(handle);
        internal static object Find(IntPtr h) { lock (handles) return handles.TryGetValue(h, out var o) ? o : null; }
        internal static IntPtr Register(object o) => o is Object j ? j.Handle : IntPtr.Zero;
        public override string ToString() => Value != null ? Value.ToString() : base.ToString();
        /// <summary>
        /// Dispose does nothing in this stub, whereas Mono.Android's Java.Lang.Object.Dispose
        /// releases the reference to the object's Java peer.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class Class : Object
    {
        static readonly Dictionary<Type, Class> classes = new Dictionary<Type, Class>();
        internal Type Type;
        internal static Class Of(Type t) { lock (classes) { if (!classes.TryGetValue(t, out var c)) classes[t] = c = new Class { Type = t }; return c; } }
    }

    public class Throwable : System.Exception { public Throwable() { } public Throwable(string message) : base(message) { } }
    public class Exception : Throwable { public Exception() { } public Exception(string message) : base(message) { } }
    public class RuntimeException : Exception { public RuntimeException(string message) : base(message) { } }
    public class SecurityException : RuntimeException { public SecurityException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
    public class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException(string message) : base(message) { } }
    public class NoSuchMethodError : Throwable { public NoSuchMethodError(string message) : base(message) { } }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception { public IOException(string message) : base(message) { } }
    public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }

    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path.TrimEnd('/'));
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdir()
        {
            if (Exists() || !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(AbsolutePath))) return false;
            System.IO.Directory.CreateDirectory(Path); return true;
        }
        public bool Delete()
        {
            if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
            if (System.IO.Directory.Exists(Path) && System.IO.Directory.GetFileSystemEntries(Path).Length == 0) { System.IO.Directory.Delete(Path); return true; }
            return false;
        }
        public override string ToString() => Path;
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly System.IO.FileStream fs;
        public FileOutputStream(File file)
        {
            try { fs = new System.IO.FileStream(file.Path, System.IO.FileMode.Create); }
            catch (System.Exception e) { throw new FileNotFoundException(file.Path + ": " + e.Message); }
        }
        public void Write(byte[] buffer) => fs.Write(buffer, 0, buffer.Length);
        public void Flush() => fs.Flush();
        public void Close() => fs.Dispose();
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        readonly Guid guid;
        UUID(Guid g) { guid = g; }
        /// <summary>
        /// A malformed string gives the FormatException of Guid.Parse here, while Java's
        /// UUID.fromString throws IllegalArgumentException.
        /// </summary>
        public static UUID FromString(string name) => new UUID(Guid.Parse(name));
        public override string ToString() => guid.ToString();
    }
}

namespace Android.Runtime
{
    public interface IJavaObject { IntPtr Handle { get; } }
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
    public static class ResourceIdManager { public static void UpdateIdValues() { } }

    public static class Extensions
    {
        /// <summary>
        /// This stub only does a .NET cast, which fails for an interface the instance doesn't
        /// implement in C#; Mono.Android's JavaCast checks the Java type and can return a new
        /// wrapper.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
            => instance == null ? null : (TResult)instance;
    }

    public struct JValue
    {
        internal object Value;
        public JValue(int value) { Value = value; }
    }

    // Method ids name a method of the object's class; a call dispatches by that Java name to the stand-in's member.
    public static class JNIEnv
    {
        static readonly List<MethodInfo> methods = new List<MethodInfo>();
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            var c = (Java.Lang.Class)Java.Lang.Object.Find(kls);
            // The signature is ignored here: the Java name, with its first letter upper-cased,
            // selects a .NET member. JNI matches the name and signature exactly.
            var m = c?.Type.GetMethod(char.ToUpperInvariant(name[0]) + name.Substring(1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) throw new Java.Lang.NoSuchMethodError("no non-static method \"" + name + signature + "\"");
            lock (methods) { methods.Add(m); return new IntPtr(methods.Count); }
        }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            MethodInfo m; lock (methods) m = methods[(int)jmethod - 1];
            var args = Array.ConvertAll(parms ?? new JValue[0], p => p.Value);
            try { return Java.Lang.Object.Register(m.Invoke(Java.Lang.Object.Find(jobject), args)); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
