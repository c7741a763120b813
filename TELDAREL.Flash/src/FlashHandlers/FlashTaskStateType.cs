/*
 * States a flash task moves through, with Idle as 0.
 */
namespace TELDAREL.Flash.FlashHandlers
{
    public enum FlashTaskStateType : uint
    {
        Idle=0, 
        Current,
        Pass,
        Fail
    }
}
