/*
 * Keeps a grid of ObjOne references as sizeY lines of sizeX slots each, where null means an empty
 * slot. Rotate scrolls the grid one line toward index 0 and reuses the line that drops off as a
 * cleared line at the top. The cached arrays lineNew_L, lineLast_L and lineBeforeLast_L always
 * point at the lines sitting at three fixed indices chosen in the constructor.
 */
using UnityEngine;


public class FieldLine
{
    /// <summary>
    /// One slot per column; an empty slot is null.
    /// </summary>
    public ObjOne[] l;

    //-----------------------------------
    public FieldLine (int sizeX)
    {
        l = new ObjOne[sizeX];

        Clean();
    }

    public void Clean()
    {
        for (int i = 0; i < l.Length; i++)
        {
            l[i] = null;
        }

    }

    public void Fill_All_With(ObjOne one )
    {
        for (int i = 0; i < l.Length; i++)
        {
            // Every slot holds the same reference.
            l[i] = one;
        }
    }



}//class FieldLine

public class Field
{
    public int sizeX;
    public int sizeY;

    public FieldLine[] f;

    public int lineNewIndex;
    public int lineLastIndex;
    public int lineBeforeLastIndex;

    public ObjOne[] lineNew_L;
    public ObjOne[] lineLast_L; //line that just became last by rotation
    public ObjOne[] lineBeforeLast_L;

    //-----------------------------------
    public Field(int sizeX_Param, int sizeY_Param, int fieldLineNewIndex_Param)
    {

        sizeX = sizeX_Param;
        sizeY = sizeY_Param;

        lineNewIndex = fieldLineNewIndex_Param;
        // The two lines below the new line must exist, so the new-line index must be at least 2. A
        // smaller value only logs an error here, and the array reads at the end of the constructor
        // then throw.
        lineLastIndex = lineNewIndex - 1;
        if(lineLastIndex<0)
        {
            Debug.LogError("lineLastIndex<0");
        }
        lineBeforeLastIndex = lineLastIndex - 1;
        if (lineBeforeLastIndex < 0)
        {
            Debug.LogError("lineBeforeLastIndex<0");
        }

        // The new-line index must also be below sizeY for those reads to succeed.
        f = new FieldLine[sizeY];
        


        for (int i = 0; i < sizeY; i++)
        {
            f[i] = new FieldLine(sizeX);
        }

        lineNew_L = f[lineNewIndex].l;
        lineLast_L = f[lineLastIndex].l;
        lineBeforeLast_L = f[lineBeforeLastIndex].l;

    }//Field()

    //-------------------------------------
    public void Clear()
    {
        for (int i = 0; i < sizeY; i++)
        {
            f[i].Clean();
        }
    }
    //-------------------
    public void Fill_All_With(ObjOne one)
    {
        for (int i = 0; i < sizeY; i++)
        {
            f[i].Fill_All_With(one);
        }
    }
    //-------------------------------------
    public void Rotate()
    {

        // With sizeY 5, line f[1] moves to f[0] and so on up to f[4] moving to f[3], and the old
        // f[0] object is reused as f[4]. No new line is allocated.
        FieldLine fLineSave = f[0];

        for (int i = 1; i < sizeY; i++)
        {
            f[i - 1] = f[i];
        }

        // The reused line is emptied before it becomes the top row, so the top row is always empty
        // after Rotate.
        fLineSave.Clean();

        f[sizeY - 1] = fLineSave;

        // The cached arrays follow fixed indices, not lines, so they must be read again after the
        // shift; otherwise they would keep pointing at lines that have moved down one index.
        lineNew_L = f[lineNewIndex].l;
        lineLast_L = f[lineLastIndex].l;
        lineBeforeLast_L = f[lineBeforeLastIndex].l;

    }//Rotate()



}
