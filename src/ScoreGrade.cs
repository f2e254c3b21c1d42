/// <summary>
/// GradeS is 0, and each grade after it adds one, up to GradeD at 4.
/// </summary>
public enum ScoreGrade
{
	GradeS = 0,  
	GradeA = 1,
	GradeB = 2,
	GradeC = 3,
	GradeD = 4
}
