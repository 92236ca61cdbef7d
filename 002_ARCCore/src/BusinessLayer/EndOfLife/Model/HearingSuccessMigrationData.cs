/*
 * Holds the three integer ids recorded for one lesson result.
 */
namespace ARC.Core.BusinessLayer.EndOfLife.Model
{
    public class HearingSuccessMigrationData
    {
        public int LessonId { get; set; }

        public int RatingId { get; set; }

        public int AnswerId { get; set; }
    }
}
