using System.Text;

/// <summary>
/// A string being built: += appends to the same builder (no new string per piece), and it reads
/// as and converts from a plain string.
/// </summary>
public class StringJoinner
{
	private StringBuilder builder = new StringBuilder();

	public StringJoinner()
	{
	}

	public StringJoinner(string value)
	{
		this.builder.Append(value);
	}

	public void Clear()
	{
		this.builder.Length = 0;
	}

	public override string ToString()
	{
		return this.builder.ToString();
	}

	public static StringJoinner operator +(StringJoinner joinner, object value)
	{
		if (joinner == null)
		{
			joinner = new StringJoinner();
		}
		joinner.builder.Append(value);
		return joinner;
	}

	public static implicit operator string(StringJoinner joinner)
	{
		return joinner == null ? null : joinner.ToString();
	}

	public static implicit operator StringJoinner(string value)
	{
		return new StringJoinner(value);
	}
}
