/*
 * Holds one row of the scores table: rank, score, elapsed time, date text and player name, each
 * freely readable and writable with no checks. The scores list columns bind to these properties by
 * name, so renaming a property breaks its column.
 */
namespace Mines
{
    public class ScoreItem
    {
        int _place;        
        int _score;
        int _time;

        string _date;
        string _player;


        public ScoreItem (int place, int score, int time, string date, string player)
        {
            _place = place;
            _score = score;
            _time = time;
            _date = date;
            _player = player;
        }

        public int Place
        {
            get { return _place; }
            set { _place = value; }
        }

        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        public int Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string Player
        {
            get { return _player; }
            set { _player = value; }
        }
    }
}
