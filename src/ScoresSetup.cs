/*
 * Fixed score values, with lookups from each pinball scoring type and collector size to its score.
 * Values outside the listed cases throw ArgumentOutOfRangeException instead of scoring zero.
 */
using System;

public static class ScoresSetup
{
    public const int CandyBaseScore = 10;

    public const int SuccessfulComboMult = 5;

    public const int DoubleScoreModeStart = 5;

    public const int pulkisScore = 5;

    public const int sideBumpScore = 15;

    public const int middleBoxScore = 100;

    public const int blueArrowBottomScore = 50;

    public const int bottomBorderScore = 25;

    public const int sideHoleScore = 100;

    public const int blueLEDScore = 5;

    public const int smallCollectorScore = 250;

    public const int mediumCollectorScore = 500;

    public const int bigCollectorScore = 1000;

    /// <summary>
    /// Scores calls this each time a candy enters a zone; e.g. SideHole gives 100 and BlueLED gives
    /// 5.
    /// </summary>
    public static int GetPinballScores(PinballScoresType type)
    {
        switch (type)
        {
            case PinballScoresType.Pulkis:
                return pulkisScore;

            case PinballScoresType.SideBump:
                return sideBumpScore;

            case PinballScoresType.MiddleBox:
                return middleBoxScore;

            case PinballScoresType.BlueArrowBottom:
                return blueArrowBottomScore;

            case PinballScoresType.BottomBorder:
                return bottomBorderScore;

            case PinballScoresType.SideHole:
                return sideHoleScore;

            case PinballScoresType.BlueLED:
                return blueLEDScore;

            default:
                throw new ArgumentOutOfRangeException("Unknown pinball scores type: " + type);
        }
    }

    /// <summary>
    /// Small, Medium and Big give 250, 500 and 1000, doubling at each step.
    /// </summary>
    public static int GetCollectorScores(CollectorType type)
    {
        switch (type)
        {
            case CollectorType.Small:
                return smallCollectorScore;

            case CollectorType.Medium:
                return mediumCollectorScore;

            case CollectorType.Big:
                return bigCollectorScore;

            default:
                throw new ArgumentOutOfRangeException("Unknown collector type: " + type);
        }
    }
}
