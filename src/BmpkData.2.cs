/// <summary>
/// Arena win reward record. wins is an int, while crystal and goldcoin are strings.
/// </summary>
public class BmpkData
{
    public int wins;
    public string crystal;
    public string goldcoin;

    public BmpkData()
    {
    }
}
