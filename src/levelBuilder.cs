/*
 * Builds a level's block columns. After StringToLevel(lvl) runs, BuildLevel reads the static row1
 * to row3 arrays and numOfColumns, stacks one block per entry in each column, and records each
 * block in the matching gameManager row list. Every visible block gets a broken twin spawned at
 * the same x and y but at z -100, linked through blockProperties.blockBroken. SetBlockType turns
 * each entry's code into the prefab pair used for the next spawn, and the tallest column decides
 * whether duke is raised and the platform shown. Start must run first so that gameManager is
 * found.
 */
using System;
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
    /// <summary>
    /// These are shared statics, read here after StringToLevel. Being static, they are one set for
    /// all instances.
    /// </summary>
    public static UnityScript.Lang.Array row1 = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array row2 = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array row3 = new UnityScript.Lang.Array();
    public static int numOfColumns;
    public static int rewardStat;
    private gameManager gameManager;
    /// <summary>
    /// The z at which broken twins are spawned, far from the z of -0.8 used by the visible blocks.
    /// </summary>
    private int hiddenZOffset;
    /// <summary>
    /// The vertical step between stacked blocks, so a column of n blocks tops out at 0.5 + 0.15n.
    /// </summary>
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
        // Looked up on this GameObject. BuildLevel dereferences it, so BuildLevel must not run
        // before Start.
        this.gameManager = (gameManager)this.GetComponent("gameManager");
    }

    public virtual void BuildLevel(string lvl)
    {
        float blockY = 0.5f;
        float topH = 0;
        UnityEngine.GameObject block;
        UnityEngine.GameObject brokenBlock;
        blockProperties bProperties;
        UnityScript.Lang.Array columnX = new UnityScript.Lang.Array();
        this.StringToLevel(lvl);
        this.gameManager.numOfColumns = levelBuilder.numOfColumns;
        // A single column stands at x 0. Otherwise column 0 is at 1.11, column 1 at -1.11 and
        // column 2 in the middle, so with two columns the middle stays empty.
        if (levelBuilder.numOfColumns == 1)
        {
            columnX[0] = 0f;
        }
        else
        {
            columnX[0] = 1.11f;
            columnX[1] = -1.11f;
            columnX[2] = 0f;
        }
        // Each column restarts at y 0.5 and its blocks are pushed bottom first, so index 0 of each
        // gameManager row list is the lowest block.
        for (int i = 0; i < levelBuilder.numOfColumns; i++)
        {
            int x;
            if (i == 0)
            {
                x = 0;
                while (x < levelBuilder.row1.length)
                {
                    this.SetBlockType((int)levelBuilder.row1[x]);
                    // The visible block sits at z -0.8 with the prefab's own rotation. Its broken
                    // twin below uses identity rotation.
                    block = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3((float)columnX[i], blockY, -0.8f), this.blockType.transform.rotation);
                    brokenBlock = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3((float)columnX[i], blockY, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                    bProperties = (blockProperties)block.GetComponent(typeof(blockProperties));
                    bProperties.blockBroken = brokenBlock;
                    this.gameManager.row1objects.Push(block);
                    blockY += this.blockHeight;
                    ++x;
                }
                // topH is the y just above the column's last block. The first column sets it
                // outright, and later columns only raise it.
                topH = blockY;
                blockY = 0.5f;
            }
            else
            {
                if (i == 1)
                {
                    x = 0;
                    while (x < levelBuilder.row2.length)
                    {
                        this.SetBlockType((int)levelBuilder.row2[x]);
                        block = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3((float)columnX[i], blockY, -0.8f), this.blockType.transform.rotation);
                        brokenBlock = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3((float)columnX[i], blockY, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                        bProperties = (blockProperties)block.GetComponent(typeof(blockProperties));
                        bProperties.blockBroken = brokenBlock;
                        this.gameManager.row2objects.Push(block);
                        blockY += this.blockHeight;
                        ++x;
                    }
                    if (blockY > topH)
                    {
                        topH = blockY;
                    }
                    blockY = 0.5f;
                }
                else
                {
                    if (i == 2)
                    {
                        x = 0;
                        while (x < levelBuilder.row3.length)
                        {
                            this.SetBlockType((int)levelBuilder.row3[x]);
                            block = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockType, new UnityEngine.Vector3((float)columnX[i], blockY, -0.8f), this.blockType.transform.rotation);
                            brokenBlock = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.blockTypeBroken, new UnityEngine.Vector3((float)columnX[i], blockY, this.hiddenZOffset), UnityEngine.Quaternion.identity);
                            bProperties = (blockProperties)block.GetComponent(typeof(blockProperties));
                            bProperties.blockBroken = brokenBlock;
                            this.gameManager.row3objects.Push(block);
                            blockY += this.blockHeight;
                            ++x;
                        }
                        if (blockY > topH)
                        {
                            topH = blockY;
                        }
                    }
                }
            }
        }
        // Raises duke to sit near the top of the tallest column: six blocks give a topH of 1.4 and
        // a duke y of 0.35. The platform is then shown, moved to duke and pushed 0.16 further
        // along z.
        if (topH > 1.1f)
        {
            UnityEngine.Vector3 dukePosition = this.duke.transform.position;
            dukePosition.y = topH - 1.05f;
            this.duke.transform.position = dukePosition;
            this.platform.SetActiveRecursively(true);
            this.platform.transform.position = this.duke.transform.position;
            UnityEngine.Vector3 platformPosition = this.platform.transform.position;
            platformPosition.z += 0.16f;
            this.platform.transform.position = platformPosition;
        }
    }

    public virtual void SetBlockType(int code)
    {
        // Codes 1 to 4 pick wood, ice, cement and steel. Any other code leaves the previous pair
        // selected, so the next spawn reuses the last type.
        switch (code)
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
