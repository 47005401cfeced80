/*
 * Has no members, so it only marks the types that implement it.
 */
namespace Setup.Algo
{
    public interface ISetup
    {
    }
}
