/// <summary>
/// A platform turret's weapon. Only its type is used.
/// </summary>
public class Weapon
{
}
