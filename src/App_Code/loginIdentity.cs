/// <summary>
/// The signed-in user's identity, as the HR pages declare it.
/// </summary>
public class loginIdentity
{
}
