/*
 * Holds one quiz row as the repository reads and writes it; an empty ItemGuid marks a quiz not yet
 * saved.
 */
using System;

namespace selvaLin.Business
{
    public class TestQuizBUS
    {
        public Guid ItemGuid { get; set; }
        public Guid ModuleGuid { get; set; }
        public int ModuleId { get; set; }
        public int LevelQuiz { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string Expression { get; set; }
    }
}
