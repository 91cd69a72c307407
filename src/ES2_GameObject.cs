/*
 * Saves a GameObject as a count, then a type hash and data for each component that has a
 * registered ES2Type; reading resolves each hash, reuses or adds that component and reads into it.
 * The parameterless Read fills a new GameObject through the other Read.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class ES2_GameObject : ES2Type
{
    public ES2_GameObject() : base(typeof(GameObject))
    {
    }

    public override void Write(object data, ES2Writer writer)
    {
        GameObject go = (GameObject)data;
        Component[] components = go.GetComponents(typeof(Component));

        List<Component> comps = new List<Component>();

        foreach (Component c in components)
        {
            // Components whose types are unregistered are skipped, so the count written below
            // matches the entries that follow.
            if (ES2TypeManager.GetES2Type(c.GetType()) != null)
            {
                comps.Add(c);
            }
        }
        writer.Write(comps.Count);
        foreach (Component c in comps)
        {
            ES2Type es2Type = ES2TypeManager.GetES2Type(c.GetType());
            writer.Write(es2Type.hash);
            writer.Write(c);
        }
    }

    public override void Read(ES2Reader reader, object c)
    {
        GameObject go = (GameObject)c;
        int count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            ES2Type es2Type = ES2TypeManager.GetES2Type(reader.Read<int>());
            // An existing component of that type is reused, so loading onto a live object adds no
            // duplicate.
            Component component = go.GetComponent(es2Type.type);
            if (component == null)
            {
                component = go.AddComponent(es2Type.type);
            }
            
            reader.Read<object>(es2Type, component);
        }
    }

    public override object Read(ES2Reader reader)
    {
        GameObject go = new GameObject();
        Read(reader, go);
        return go;
    }
}
