/// <summary>
/// An advert of the rotation as kept on the device: id, name, whether it shows today, and the
/// day it was last shown.
/// </summary>
public class ADStruct
{
    public int id;
    public string name;
    public bool todayshow;
    public string checkinDay;

    public void Clone(ADStruct other)
    {
        id = other.id;
        name = other.name;
        todayshow = other.todayshow;
        checkinDay = other.checkinDay;
    }
}
