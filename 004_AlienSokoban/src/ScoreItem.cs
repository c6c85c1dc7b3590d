/*
 * Holds one row of a high-score table. The constructor sets all five values at once, and each
 * property reads or replaces its field without any checks.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlienSokoban {
public class ScoreItem {

    private int _place;
    private int _score;
    /// <summary>
    /// The scores list shows this value under a "Time (s)" header.
    /// </summary>
    private int _time;
    /// <summary>
    /// Date is a plain string, so it is shown as stored and is never parsed.
    /// </summary>
    private string _date;
    private string _player;

    public ScoreItem(int place, int score, int time, string date, string player) {
        _place = place;
        _score = score;
        _time = time;
        _date = date;
        _player = player;
    }

    public int Place {
        get { return _place; }
        set { _place = value; }
    }

    public int Score {
        get { return _score; }
        set { _score = value; }
    }

    public int Time {
        get { return _time; }
        set { _time = value; }
    }

    public string Date {
        get { return _date; }
        set { _date = value; }
    }

    public string Player {
        get { return _player; }
        set { _player = value; }
    }

}

}
