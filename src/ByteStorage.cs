/*
 * The bytes of a save. Values are written and read in order; Write puts them in a stream behind
 * their length, and Read takes them back by that length, so bytes after them change nothing. Read
 * throws when the stream is empty or cut short.
 */
using System.IO;

public class ByteStorage
{
	MemoryStream buffer;
	BinaryWriter writer;
	BinaryReader reader;

	public ByteStorage()
	{
		use(new MemoryStream());
	}

	void use(MemoryStream stream)
	{
		buffer = stream;
		writer = new BinaryWriter(stream);
		reader = new BinaryReader(stream);
	}

	public void Write(Stream stream)
	{
		BinaryWriter w = new BinaryWriter(stream);
		w.Write((int)buffer.Length);
		w.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
		w.Flush();
	}

	public void Read(Stream stream)
	{
		BinaryReader r = new BinaryReader(stream);
		int length = r.ReadInt32();
		if (length < 0 || length > stream.Length - stream.Position)
			throw new EndOfStreamException("The save data is cut short");
		use(new MemoryStream(r.ReadBytes(length)));
	}

	public void WriteInt(int value)
	{
		writer.Write(value);
	}

	public void WriteBool(bool value)
	{
		writer.Write(value);
	}

	public int ReadInt()
	{
		return reader.ReadInt32();
	}

	public bool ReadBool()
	{
		return reader.ReadBoolean();
	}
}
