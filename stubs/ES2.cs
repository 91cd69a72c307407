// Stand-in for the ES2 save library (a small working replacement): "file?tag=t" names a value
// under tag t in a file under Application.persistentDataPath; each value is written by the
// ES2Type registered for its type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class ES2
{
    static string path(string identifier, out string tag)
    {
        string[] parts = identifier.Split("?tag=");
        tag = parts.Length > 1 ? parts[1] : null;
        return Path.Combine(Application.persistentDataPath, parts[0]);
    }

    static Dictionary<string, byte[]> read_file(string file)
    {
        Dictionary<string, byte[]> tags = new Dictionary<string, byte[]>();
        if (!File.Exists(file)) return tags;
        using BinaryReader reader = new BinaryReader(File.OpenRead(file));
        for (int n = reader.ReadInt32(); n > 0; n--)
            tags[reader.ReadString()] = reader.ReadBytes(reader.ReadInt32());
        return tags;
    }

    public static void Save<T>(T data, string identifier)
    {
        string file = path(identifier, out string tag);
        Dictionary<string, byte[]> tags = read_file(file);
        MemoryStream value = new MemoryStream();
        new ES2Writer(new BinaryWriter(value)).Write(data);
        tags[tag] = value.ToArray();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using BinaryWriter writer = new BinaryWriter(File.Create(file));
        writer.Write(tags.Count);
        foreach (KeyValuePair<string, byte[]> pair in tags)
        {
            writer.Write(pair.Key);
            writer.Write(pair.Value.Length);
            writer.Write(pair.Value);
        }
    }

    public static T Load<T>(string identifier)
    {
        string file = path(identifier, out string tag);
        return new ES2Reader(new BinaryReader(new MemoryStream(read_file(file)[tag]))).Read<T>();
    }

    /// <summary>Whether the file exists or, with a tag, whether the file holds that tag.</summary>
    public static bool Exists(string identifier)
    {
        string file = path(identifier, out string tag);
        return File.Exists(file) && (tag == null || read_file(file).ContainsKey(tag));
    }
}

public abstract class ES2Type
{
    public Type type;
    public byte key;
    /// <summary>Stable across runs: a function of the type's full name.</summary>
    public int hash;

    protected ES2Type(Type type)
    {
        this.type = type;
        hash = Engine.stable_hash(type.FullName);
    }

    public abstract void Write(object data, ES2Writer writer);
    public abstract object Read(ES2Reader reader);

    public virtual void Read(ES2Reader reader, object c)
    {
        throw new NotSupportedException(type.Name + " is only read as a new object");
    }
}

public class ES2Writer
{
    public BinaryWriter writer;
    public ES2Writer(BinaryWriter writer) => this.writer = writer;
    public void Write<T>(T data) => ES2TypeManager.GetES2Type(data.GetType()).Write(data, this);
}

public class ES2Reader
{
    public BinaryReader reader;
    public ES2Reader(BinaryReader reader) => this.reader = reader;
    public T Read<T>() => (T)ES2TypeManager.GetES2Type(typeof(T)).Read(this);
    public void Read<T>(ES2Type type, T c) => type.Read(this, c);
}

/// <summary>Registers every non-abstract ES2Type class of the assemblies that use this library.</summary>
public static class ES2TypeManager
{
    static List<ES2Type> types = new List<ES2Type>();
    static int scanned;

    static List<ES2Type> all()
    {
        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
        if (assemblies.Length != scanned)
        {
            scanned = assemblies.Length;
            string own = typeof(ES2Type).Assembly.GetName().Name;
            types = assemblies.Where(a => a.GetName().Name == own || a.GetReferencedAssemblies().Any(r => r.Name == own))
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsSubclassOf(typeof(ES2Type)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (ES2Type)Activator.CreateInstance(t)).ToList();
        }
        return types;
    }

    public static ES2Type GetES2Type(Type type) => all().FirstOrDefault(t => t.type == type);
    public static ES2Type GetES2Type(int hash) => all().FirstOrDefault(t => t.hash == hash);

    sealed class ES2_int : ES2Type
    {
        public ES2_int() : base(typeof(int)) { }
        public override void Write(object data, ES2Writer writer) => writer.writer.Write((int)data);
        public override object Read(ES2Reader reader) => reader.reader.ReadInt32();
    }

    sealed class ES2_bool : ES2Type
    {
        public ES2_bool() : base(typeof(bool)) { }
        public override void Write(object data, ES2Writer writer) => writer.writer.Write((bool)data);
        public override object Read(ES2Reader reader) => reader.reader.ReadBoolean();
    }
}
