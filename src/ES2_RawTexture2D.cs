using UnityEngine;

public sealed class ES2_RawTexture2D : ES2Type
{
    public ES2_RawTexture2D() : base(typeof(Texture2D))
    {
        this.key = 0x11;
    }

    public override void Write(object data, ES2Writer writer)
    {
        Texture2D tex = (Texture2D)data;
        
        // Leading byte is the field count Read expects: raw data counts as one field, then four
        // settings.
        writer.writer.Write((byte)6);
        
        byte[] bytes = tex.GetRawTextureData();
        
        // Write the texture's size and format, then the byte count and the bytes
        writer.writer.Write(tex.width);
        writer.writer.Write(tex.height);
        writer.writer.Write((int)tex.format);
        writer.writer.Write(bytes.Length);
        writer.writer.Write(bytes);
        
        // Write texture params
        writer.writer.Write((int)tex.filterMode);
        writer.writer.Write(tex.anisoLevel);
        writer.writer.Write((int)tex.wrapMode);
        writer.writer.Write(tex.mipMapBias);
    }
    
    public override object Read(ES2Reader reader)
    {
        // Size and format are saved with the raw data, so the texture starts empty.
        Texture2D tex = new Texture2D(0,0);

        Read(reader,tex);

        return tex;
    }

    public override void Read(ES2Reader reader, object obj)
    {
        Texture2D tex = (Texture2D)obj;

        // Fields are read in fixed order up to this count, so older data with fewer fields still
        // loads; new fields must be appended at the end.
        int metacount = reader.reader.ReadByte();

        for(int m=0;m<metacount;m++)
        {
            switch(m)
            {
                // Size and format shape the texture; the byte count tells ReadBytes how many bytes
                // make up the pixel block.
                case 0:	//needed
                {
                    tex.Resize(reader.reader.ReadInt32(), reader.reader.ReadInt32(), (TextureFormat)reader.reader.ReadInt32(), false);
                    int sizeBytes=reader.reader.ReadInt32();
                    byte[] dataBytes=reader.reader.ReadBytes(sizeBytes);

                    tex.LoadRawTextureData(dataBytes);
                    tex.Apply();
                }break;
                
                case 1:
                {
                    tex.filterMode=(FilterMode)reader.reader.ReadInt32();
                }break;
                
                case 2:
                {
                    tex.anisoLevel=reader.reader.ReadInt32();
                }break;
                
                case 3:
                {
                    tex.wrapMode=(TextureWrapMode) reader.reader.ReadInt32();
                }break;
                
                case 4:
                {
                    tex.mipMapBias=reader.reader.ReadSingle();
                }break;
                
                // Any field past the known four ends reading, leaving remaining bytes unread.
                default:
                    return;
            }
        }
    }
}
