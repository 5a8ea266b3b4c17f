/// <summary>
/// Plain record for scripts; every field is public and script-writable.
/// </summary>
public class ActiveboxData 
{
    public int ID;
    public string Info;
    public int needPoint;
    public int addexp;
    public int Coin;
    public int Crystal;
    public string item;
    public string week;

}
