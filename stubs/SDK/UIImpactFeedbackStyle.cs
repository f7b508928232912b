// Stand-in for the maker's SDK UIImpactFeedbackStyle: the haptic strengths of
// WJUtils.PlayUIImpactFeedback (the int form takes the same numbers).
public enum UIImpactFeedbackStyle
{
    UIImpactFeedbackStyleLight,
    UIImpactFeedbackStyleMedium,
    UIImpactFeedbackStyleHeavy,
}
