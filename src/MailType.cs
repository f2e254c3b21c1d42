/// <summary>
/// Vip and Trade share the value 3, so they compare equal and 3 converts to a single name.
/// </summary>
public enum MailType
{
    System = 1,
    Vip =3,
	Normal = 2,
	Trade = 3
}
