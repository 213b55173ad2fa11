using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public partial class levelBuilder : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject duke;
    public UnityEngine.GameObject platform;
    public UnityEngine.GameObject woodBlock;
    public UnityEngine.GameObject woodBlockBroken;
    public UnityEngine.GameObject iceBlock;
    public UnityEngine.GameObject iceBlockBroken;
    public UnityEngine.GameObject cementBlock;
    public UnityEngine.GameObject cementBlockBroken;
    public UnityEngine.GameObject steelBlock;
    public UnityEngine.GameObject steelBlockBroken;
    public static string setting = "default";
    public static UnityScript.Lang.Array row1 = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array row2 = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array row3 = new UnityScript.Lang.Array();
    public static int numOfColumns;
    public static int rewardStat;
    private gameManager gameManager;
    private int hiddenZOffset;
    private float blockHeight;
    private UnityEngine.GameObject blockType;
    private UnityEngine.GameObject blockTypeBroken;

    public levelBuilder()
    {
        this.hiddenZOffset = -100;
        this.blockHeight = 0.15f;
    }

    public virtual void Start()
    {
        this.gameManager = (gameManager)this.GetComponent("gameManager");
    }

    /// <summary>
    /// Builds up to three columns from the parsed level. Each block gets a visible copy at z -0.8
    /// and a broken copy at hiddenZOffset, linked through blockProperties.blockBroken. Blocks stack
    /// up from y 0.5 in steps of blockHeight.
    /// </summary>
    public virtual void BuildLevel(string lvl)
    {
        float num;
        num = 0.5f;
        float topH;
        topH = 0;
        UnityEngine.GameObject go;
        UnityEngine.GameObject go2;
        blockProperties bProperties;
        UnityScript.Lang.Array arc;
        arc = new UnityScript.Lang.Array();
        this.StringToLevel(lvl);
        this.gameManager.numOfColumns = levelBuilder.numOfColumns;
        // Column x positions: a single column sits at 0. Otherwise column 0 is at 1.11, column 1
        // at -1.11 and column 2 at 0.
        if (levelBuilder.numOfColumns == 1)
        {
            arc[0] = 0f;
        }
        else
        {
            arc[0] = 1.11f;
            arc[1] = -1.11f;
            arc[2] = 0f;
        }
        for (int i = 0; i < levelBuilder.numOfColumns; i++)
        {
            int colNum;
            colNum = i;
            int x;
            if (colNum == 0)
            {
                x = 0;
                while (x < levelBuilder.row1.length)
                {
                    // SetBlockType changes nothing for codes outside 1 to 4, so such a code reuses
                    // the previous block type.
                    this.SetBlockType(RuntimeServices.UnboxInt32(levelBuilder.row1[x]));
                    go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, -0.8f), this.blockType.transform.rotation);
                    go2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                    bProperties = (blockProperties)go.GetComponent(typeof(blockProperties));
                    bProperties.blockBroken = go2;
                    // The visible block goes on the row list in build order, bottom first.
                    this.gameManager.row1objects.Push(go);
                    num += this.blockHeight;
                    ++x;
                }
                // topH holds the height just above this column's top block. num resets so the next
                // column starts at the base again.
                topH = num;
                num = 0.5f;
            }
            else
            {
                if (colNum == 1)
                {
                    x = 0;
                    while (x < levelBuilder.row2.length)
                    {
                        this.SetBlockType(RuntimeServices.UnboxInt32(levelBuilder.row2[x]));
                        go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, -0.8f), this.blockType.transform.rotation);
                        go2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                        bProperties = (blockProperties)go.GetComponent(typeof(blockProperties));
                        bProperties.blockBroken = go2;
                        this.gameManager.row2objects.Push(go);
                        num += this.blockHeight;
                        ++x;
                    }
                    // topH keeps the height of the tallest column.
                    if (num > topH)
                    {
                        topH = num;
                    }
                    num = 0.5f;
                }
                else
                {
                    if (colNum == 2)
                    {
                        x = 0;
                        while (x < levelBuilder.row3.length)
                        {
                            this.SetBlockType(RuntimeServices.UnboxInt32(levelBuilder.row3[x]));
                            go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, -0.8f), this.blockType.transform.rotation);
                            go2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3(RuntimeServices.UnboxSingle(arc[i]), num, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                            bProperties = (blockProperties)go.GetComponent(typeof(blockProperties));
                            bProperties.blockBroken = go2;
                            this.gameManager.row3objects.Push(go);
                            num += this.blockHeight;
                            ++x;
                        }
                        if (num > topH)
                        {
                            topH = num;
                        }
                    }
                }
            }
        }
        // Only a tower taller than 1.1 lifts the hero and shows the platform. For example, 5
        // blocks give 0.5 + 5 × 0.15 = 1.25, so the hero's y becomes 0.2.
        if (topH > 1.1f)
        {
            float p_y;
            p_y = topH - 1.05f;
            UnityEngine.Vector3 p_0;
            UnityEngine.Vector3 vector;
            vector = this.duke.transform.position;
            float y;
            vector.y = y = p_y;
            this.duke.transform.position = p_0 = vector;
            this.platform.SetActiveRecursively(true);
            // The platform copies the hero's position, then moves 0.16 further along z.
            this.platform.transform.position = this.duke.transform.position;
            float num2;
            num2 = this.platform.transform.position.z + 0.16f;
            UnityEngine.Vector3 p_02;
            UnityEngine.Vector3 vector2;
            vector2 = this.platform.transform.position;
            float z;
            vector2.z = z = num2;
            this.platform.transform.position = p_02 = vector2;
        }
    }

    /// <summary>
    /// Codes: 1 wood, 2 ice, 3 cement, 4 steel.
    /// </summary>
    public virtual void SetBlockType(int str)
    {
        switch (str)
        {
            case 1:
            {
                this.blockType = this.woodBlock;
                this.blockTypeBroken = this.woodBlockBroken;
                break;
            }
            case 2:
            {
                this.blockType = this.iceBlock;
                this.blockTypeBroken = this.iceBlockBroken;
                break;
            }
            case 3:
            {
                this.blockType = this.cementBlock;
                this.blockTypeBroken = this.cementBlockBroken;
                break;
            }
            case 4:
            {
                this.blockType = this.steelBlock;
                this.blockTypeBroken = this.steelBlockBroken;
                break;
            }
        }
    }

    public virtual void Main()
    {
    }
}
