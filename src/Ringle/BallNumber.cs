/*
 * Values start at 1, so default(BallNumber), which is 0, names no member.
 */
namespace Ringle
{
    public enum BallNumber
    {
        FirstBall = 1,
        SecondBall = 2,
        ThirdBall = 3,
    }
}
