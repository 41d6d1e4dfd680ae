/*
 * Keeps a 10×4 table of prize counts, indexed by prize type and subtype, and persists it as one
 * int per cell under keys of the form prize{type}_{subtype}. increasePrizeCount changes a cell,
 * floors it at zero and asks Global to refresh its prize parameters. The query methods read the
 * table to find the smallest count across a type's subtypes and which cells are still empty. Awake
 * must run before increasePrizeCount, because that call relies on g_scr_global.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PrizeManager : MonoBehaviour
{

    public GameObject g_global;
    public Global g_scr_global;
    /// <summary>
    /// Rows are prize types 0..9 and columns are subtypes 0..3. Every index passed to the methods
    /// below must fall in those ranges.
    /// </summary>
    public int[][] prize_counts;

    public PrizeManager() {
        this.prize_counts = new int[][] { new int[4],new int[4],new int[4],new int[4],new int[4],new int[4],new int[4],new int[4],new int[4],new int[4] };
    }

    public virtual void Awake() {
        if((g_global != null)) {
            this.g_scr_global = g_global.GetComponent<Global>();
        }
    }

    public virtual void saveToPlayerPrefs() {
        Debug.Log("+++++Saving prize manager prefs++++");
        int i = 0;
        int j = 0;
        string str_name = null;
        i = 0;
        while ((i < 10)) {
            j = 0;
            while ((j < 4)) {
                // For example, i = 2 and j = 3 give the key prize2_3. loadFromPlayerPrefs builds
                // the same keys, so the two loops must keep matching formats.
                str_name = (((("prize" + i.ToString()) + "_") + j.ToString()));
                MyPlayerPrefs.SetInt(str_name, this.prize_counts[i][j]);
                j++;
            }
            i++;
        }
    }

    public virtual void loadFromPlayerPrefs() {
        Debug.Log("+++++Loading prize manager prefs++++");
        int i = 0;
        int j = 0;
        string str_name = null;
        i = 0;
        while ((i < 10)) {
            j = 0;
            while ((j < 4)) {
                str_name = (((("prize" + i.ToString()) + "_") + j.ToString()));
                this.prize_counts[i][j] = MyPlayerPrefs.GetInt(str_name);
                // Negative stored values are read as zero, the same floor that increasePrizeCount
                // applies.
                if((this.prize_counts[i][j] < 0)) {
                    this.prize_counts[i][j] = 0;
                }
                j++;
            }
            i++;
        }
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void increasePrizeCount(int type, int sub_type, int count) {
        // count may be negative to remove prizes. The result is floored at zero, so removing 5
        // from 3 leaves 0.
        this.prize_counts[type][sub_type] = (this.prize_counts[type][sub_type] + count);
        if((this.prize_counts[type][sub_type] < 0)) {
            this.prize_counts[type][sub_type] = 0;
        }
        Debug.Log(("MYLOG : increate prize count : " + this.prize_counts[type][sub_type]));
        this.g_scr_global.refreshParametersForPrize(true);
    }

    public virtual int getPrizeCount(int type, int sub_type) {
        return this.prize_counts[type][sub_type];
    }

    /// <summary>
    /// Returns the smallest count over the four subtypes of a type, capped at 6. A type with counts
    /// 3, 1, 4, 2 gives 1; one with 9, 8, 7, 10 gives 6. The i == 0 branch seeds min with the first
    /// cell, so the comparison starts from a real count.
    /// </summary>
    public virtual int getSuccessPrizeCount(int type) {
        int min = 0;
        int i = 0;
        for (i = 0; (i < 4); i++) {
            if ((i == 0)) {
                min = this.prize_counts[type][0];
            }
            int cur = this.prize_counts[type][i];
            if((cur < min)) {
                min = cur;
            }
        }
        if((min > 6)) {
            min = 6;
        }
        return min;
    }

    public virtual void OnGlobalParameterChanged() {
        Debug.Log(("MYLOG : Prize manager OnGlobalParameterChanged : " + this.g_scr_global.g_camera_prize));
        this.g_scr_global.g_scr_prizecamera.OnPrizeCountChanged();
    }

    /// <summary>
    /// Returns sub_type itself if that cell is empty. Otherwise it returns the first empty subtype
    /// of the same type, scanning 0..3, or -1 when all four cells hold at least one prize.
    /// </summary>
    public virtual int getZeroPrizeSubtype(int type, int sub_type) {
        int count = this.getPrizeCount(type, sub_type);
        if((count == 0)) {
            return sub_type;
        }
        int zero_subtype = -1;
        for (int i = 0; (i < 4); i++) {
            count = this.getPrizeCount(type, i);
            if((count == 0)) {
                zero_subtype = i;
                break;
            }
        }
        return zero_subtype;
    }

    /// <summary>
    /// Same search across types: returns type if its cell is empty, else the lowest type 0..9 whose
    /// cell for sub_type is zero, or -1 if there is none.
    /// </summary>
    public virtual int getZeroPrizeType(int type, int sub_type) {
        int count = this.getPrizeCount(type, sub_type);
        if((count == 0)) {
            return type;
        }
        int zero_type = -1;
        for (int i = 0; (i < 10); i++) {
            count = this.getPrizeCount(i, sub_type);
            if((count == 0)) {
                zero_type = i;
                break;
            }
        }
        return zero_type;
    }
}
