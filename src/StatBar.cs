/// <summary>
/// Shows a named stat as a truncated whole number and fills the bar in proportion to the value.
/// </summary>
public class StatBar : UnityEngine.MonoBehaviour {
    public UILabel nameLabel;
    public UILabel numLabel;
    public KJBarGlow bar;
    public void Deploy(string name, float statValue) {
        // The cast truncates toward zero, so 99.9 displays as 99.
        int displayValue = (int)statValue;
        nameLabel.text = name;
        numLabel.text = displayValue.ToString();
        // A value of 250 gives a progress of 0.25.
        float progress = statValue/1000;
        bar.SetProgress(progress, true);
    }
}
