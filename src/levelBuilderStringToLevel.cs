using System;
using UnityScript.Lang;

public partial class levelBuilder
{
    /// <summary>
    /// Splits "setting|rewardStat|numOfColumns|row1|row2|row3|" on '|'. Each row lists block codes,
    /// each followed by a comma. The rows are filled afresh, so a level keeps no blocks of the one
    /// before.
    /// </summary>
    public virtual void StringToLevel(string lvl)
    {
        string[] parts = lvl.Split('|');
        levelBuilder.setting = parts[0];
        levelBuilder.rewardStat = int.Parse(parts[1]);
        levelBuilder.numOfColumns = int.Parse(parts[2]);
        levelBuilder.row1 = this.StringToRow(parts[3]);
        levelBuilder.row2 = this.StringToRow(parts[4]);
        levelBuilder.row3 = this.StringToRow(parts[5]);
    }

    public virtual UnityScript.Lang.Array StringToRow(string codes)
    {
        UnityScript.Lang.Array row = new UnityScript.Lang.Array();
        foreach (string code in codes.Split(','))
        {
            if (code != string.Empty)
            {
                row.Push(int.Parse(code));
            }
        }
        return row;
    }
}
