using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Mono.Unix.Native;

namespace Mines
{
    /// <summary>
    /// The game of the main window: the board, the mine counter, the clock, the smiley, the menu
    /// and the score list.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// The number of mines a new game hides on the board (the plain choice for 8 × 8 cells).
        /// </summary>
        private const int MINES_PER_GAME = 10;

        /// <summary>
        /// The score of a won game is this many points per mine, less one point per elapsed second,
        /// and never below 0.
        /// </summary>
        private const int SCORE_PER_MINE = 100;

        /// <summary>
        /// The icons of the menu items Restart, Score, Exit, Help and About, in this order. The
        /// icons are unnamed in the XAML, so the preprocessor named them.
        /// </summary>
        public System.Windows.Controls.Image ZZUnnamed00082;
        public System.Windows.Controls.Image ZZUnnamed00083;
        public System.Windows.Controls.Image ZZUnnamed00084;
        public System.Windows.Controls.Image ZZUnnamed00085;
        public System.Windows.Controls.Image ZZUnnamed00086;

        /// <summary>
        /// The cells by row (A to H) and column (01 to 08); filled on the first reset, when the
        /// cell fields exist.
        /// </summary>
        private BoardCell[,] _cells = null;

        /// <summary>
        /// Chooses the cells that get a mine.
        /// </summary>
        private readonly Random _random = new Random();

        /// <summary>
        /// False once a mine has exploded or the game is solved: the cells take no more clicks and
        /// the clock stands still. Setting it shows the matching smiley (bad after an explosion).
        /// </summary>
        public bool GameStateGood
        {
            get { return _gameStateGood && !_gameSolved; }
            set
            {
                _gameStateGood = value;
                imageSmily.Source = FindResource(value ? "SmilyGood" : "SmilyBad") as ImageSource;
                imageSmily.InvalidateVisual();
            }
        }

        /// <summary>
        /// The mines not yet marked: the mines of the game less the cells marked as mines. Setting
        /// it shows the value on the three digits of the mine counter.
        /// </summary>
        public int UndetectedMines
        {
            get { return _countUndetectedMines; }
            set
            {
                _countUndetectedMines = value;
                ShowDigits(value.ToString("000"), sevensegmentTwoMines, sevensegmentOneMines, sevensegmentZeroMines);
            }
        }

        /// <summary>
        /// Starts a new game: every cell covered and free of mines, then the mines hidden in cells
        /// chosen at random, the mine counter full, the clock at 0 and the smiley good.
        /// </summary>
        private void ResetBoard()
        {
            if (_cells == null)
            {
                _cells = new BoardCell[,] {
                    { boardcell0A01, boardcell0A02, boardcell0A03, boardcell0A04, boardcell0A05, boardcell0A06, boardcell0A07, boardcell0A08 },
                    { boardcell0B01, boardcell0B02, boardcell0B03, boardcell0B04, boardcell0B05, boardcell0B06, boardcell0B07, boardcell0B08 },
                    { boardcell0C01, boardcell0C02, boardcell0C03, boardcell0C04, boardcell0C05, boardcell0C06, boardcell0C07, boardcell0C08 },
                    { boardcell0D01, boardcell0D02, boardcell0D03, boardcell0D04, boardcell0D05, boardcell0D06, boardcell0D07, boardcell0D08 },
                    { boardcell0E01, boardcell0E02, boardcell0E03, boardcell0E04, boardcell0E05, boardcell0E06, boardcell0E07, boardcell0E08 },
                    { boardcell0F01, boardcell0F02, boardcell0F03, boardcell0F04, boardcell0F05, boardcell0F06, boardcell0F07, boardcell0F08 },
                    { boardcell0G01, boardcell0G02, boardcell0G03, boardcell0G04, boardcell0G05, boardcell0G06, boardcell0G07, boardcell0G08 },
                    { boardcell0H01, boardcell0H02, boardcell0H03, boardcell0H04, boardcell0H05, boardcell0H06, boardcell0H07, boardcell0H08 } };
            }

            ImageSource untouched = FindResource(Untouched) as ImageSource;
            foreach (BoardCell cell in _cells)
            {
                cell.HasMine = false;
                cell.imageBoardCell.Source = untouched;
                cell.InvalidateVisual();
            }

            _minesToDetect = MINES_PER_GAME;
            for (int hidden = 0; hidden < _minesToDetect; )
            {
                BoardCell cell = _cells[_random.Next(CELLS_PER_DIRECTION), _random.Next(CELLS_PER_DIRECTION)];
                if (!cell.HasMine)
                {
                    cell.HasMine = true;
                    hidden++;
                }
            }

            UndetectedMines = _minesToDetect;
            _gameSolved = false;
            GameStateGood = true;
            _timeStamp = (UInt64)DateTime.UtcNow.Ticks;
            ShowElapsedSeconds(0);
        }

        /// <summary>
        /// The whole seconds since the game started.
        /// </summary>
        private int ElapsedSeconds()
        {
            return (int)(((UInt64)DateTime.UtcNow.Ticks - _timeStamp) / TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Shows seconds on the four digits of the clock; beyond 9999 the clock stays at 9999.
        /// </summary>
        private void ShowElapsedSeconds(int seconds)
        {
            ShowDigits(Math.Min(seconds, 9999).ToString("0000"), sevensegmentThreeElapsed, sevensegmentTwoElapsed, sevensegmentOneElapsed, sevensegmentZeroElapsed);
        }

        /// <summary>
        /// Shows one character on each display and draws anew the displays whose character changed
        /// (each in a window of its own, so the board is not drawn again).
        /// </summary>
        private static void ShowDigits(string digits, params System.Windows.ExtControls.SimpleSevenSegment[] displays)
        {
            for (int index = 0; index < displays.Length; index++)
            {
                if (displays[index].DisplayCharacter == digits[index])
                    continue;
                displays[index].DisplayCharacter = digits[index];
                displays[index].canvasSimpleSevenSegment.InvalidateVisual();
            }
        }

        /// <summary>
        /// The up to eight cells around a cell: three at a corner, five at an edge.
        /// </summary>
        private List<BoardCell> Neighbours(BoardCell cell)
        {
            List<BoardCell> neighbours = new List<BoardCell>();
            for (int row = 0; row < CELLS_PER_DIRECTION; row++)
            {
                for (int column = 0; column < CELLS_PER_DIRECTION; column++)
                {
                    if (_cells[row, column] != cell)
                        continue;

                    for (int neighbourRow = Math.Max(0, row - 1); neighbourRow <= Math.Min(CELLS_PER_DIRECTION - 1, row + 1); neighbourRow++)
                    {
                        for (int neighbourColumn = Math.Max(0, column - 1); neighbourColumn <= Math.Min(CELLS_PER_DIRECTION - 1, column + 1); neighbourColumn++)
                        {
                            if (neighbourRow != row || neighbourColumn != column)
                                neighbours.Add(_cells[neighbourRow, neighbourColumn]);
                        }
                    }
                    return neighbours;
                }
            }
            return neighbours;
        }

        /// <summary>
        /// The number of mines in the cells around a cell (0 to 8); the cell itself does not count.
        /// </summary>
        public int CountNeighbourMines(BoardCell cell)
        {
            int count = 0;
            foreach (BoardCell neighbour in Neighbours(cell))
            {
                if (neighbour.HasMine)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// The covered cells around a cell with no mine around it, which are uncovered with it. A
        /// cell marked as a mine stays covered.
        /// </summary>
        public List<object> NextUnhidableNeighbour(BoardCell cell)
        {
            ImageSource untouched = FindResource(Untouched) as ImageSource;
            List<object> unhidable = new List<object>();
            foreach (BoardCell neighbour in Neighbours(cell))
            {
                if (neighbour.imageBoardCell.Source == untouched)
                    unhidable.Add(neighbour);
            }
            return unhidable;
        }

        /// <summary>
        /// Checks after each move whether every cell without a mine is uncovered. The first time it
        /// is, the game is won: the clock stops, and the score is ranked into the score list, which
        /// is shown.
        /// </summary>
        public void CheckGameSolved()
        {
            if (_gameSolved || !_gameStateGood)
                return;

            ImageSource untouched = FindResource(Untouched) as ImageSource;
            ImageSource markedMine = FindResource(MarkedMine) as ImageSource;
            foreach (BoardCell cell in _cells)
            {
                if (!cell.HasMine && (cell.imageBoardCell.Source == untouched || cell.imageBoardCell.Source == markedMine))
                    return;
            }

            _gameSolved = true;
            int seconds = ElapsedSeconds();
            ShowElapsedSeconds(seconds);
            int score = Math.Max(0, _minesToDetect * SCORE_PER_MINE - seconds);
            UpdateAndShowScores(new ScoreItem(0, score, seconds, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), Environment.UserName));
        }

        private void HandleStatusMouseEnter(object sender, MouseEventArgs e)
        {
            // The same highlight as a board cell under the mouse.
            borderSmily.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF888888"));
        }

        private void HandleStatusMouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the border colour that the XAML sets.
            borderSmily.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDDDDDD"));
        }

        private void HandleStatusMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A click on the smiley starts a new game.
            if (e.ChangedButton == MouseButton.Left)
                ResetBoard();
        }

        private void MenuItemFileRestart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ResetBoard();
        }

        private void MenuItemFileScore_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Null means show the stored list without adding an entry. The list is still trimmed
            // to 25 and saved.
            UpdateAndShowScores((ScoreItem)null);
        }
        /// <summary>
        /// Picks where the score file lives and keeps it up to date. Shared application data wins
        /// when it is usable. Per-user application data is used only when the shared one is not,
        /// and if neither works an error box is shown and nothing is saved. A null newScoreItem
        /// only shows the stored list. The file is "scores.xml" inside a folder named after the
        /// executing assembly.
        /// </summary>
        private void UpdateAndShowScores(ScoreItem newScoreItem)
        {
            string appDataPath;
            // Both folders are prepared before either is chosen. So the per-user subfolder can be
            // created on disk even when the shared folder ends up being used.
            bool isCommonApplicationDataAvailable = TryPrepareCommonApplicationDataPath(out appDataPath);
            string localAppDataPath;
            bool isLocalApplicationDataAvailable = TryPrepareLoacalApplicationDataPath(out localAppDataPath);

            // The empty check is kept alongside the flag because the prepare methods can leave the
            // out path empty or unchanged when they fail.
            if (isCommonApplicationDataAvailable && !string.IsNullOrEmpty(appDataPath))
            {
                appDataPath = System.IO.Path.Combine(appDataPath, "scores.xml");

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlNode scoresRootNode;
                System.Xml.XmlNode scoresNode;
                if (!TryLoadScores(doc, appDataPath, "common", out scoresRootNode, out scoresNode))
                    return;

                // Order matters: the list is updated and the dialog shown first, and only after
                // the dialog closes is the document written. A crash while the dialog is open
                // loses the new entry.
                UpdateAndShowScores(newScoreItem, scoresNode);

                // Save overwrites the whole file with the in-memory document, including entries
                // just trimmed away. A write failure throws from here.
                doc.Save(appDataPath);
            }
            else if (isLocalApplicationDataAvailable && !string.IsNullOrEmpty(localAppDataPath)) 
            {
                localAppDataPath = System.IO.Path.Combine(localAppDataPath, "scores.xml");

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlNode scoresRootNode;
                System.Xml.XmlNode scoresNode;
                // Returning here skips the warning dialog and the save as well.
                if (!TryLoadScores(doc, localAppDataPath, "local", out scoresRootNode, out scoresNode))
                    return;

                // The scores dialog comes first. The warning below appears only after the user has
                // closed it.
                UpdateAndShowScores(newScoreItem, scoresNode);

                // Settings and its child are created on first use, so an older per-user file
                // without them is extended and written back by the save below.
                System.Xml.XmlNode settingsNode = scoresRootNode.FirstChildOfTypeName("Settings");
                if (settingsNode == null)
                {
                    settingsNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Settings", "");
                    scoresRootNode.AppendChild(settingsNode);
                }
                System.Xml.XmlNode suppressNoCommonAppDataWarning = settingsNode.FirstChildOfTypeName("SuppressNoCommonAppDataWarning");
                if (suppressNoCommonAppDataWarning == null)
                {
                    suppressNoCommonAppDataWarning = doc.CreateNode(System.Xml.XmlNodeType.Element, "SuppressNoCommonAppDataWarning", "");
                    settingsNode.AppendChild(suppressNoCommonAppDataWarning);
                }
                // The warning shows while the value attribute is missing or is exactly "false".
                // The compare is case-sensitive, so "False" or any other text counts as set and
                // keeps the dialog away. The Count test comes first so an element with no
                // attributes needs no lookup.
                if (suppressNoCommonAppDataWarning.Attributes.Count < 1 || suppressNoCommonAppDataWarning.Attributes["value"] == null ||
                    suppressNoCommonAppDataWarning.Attributes["value"].Value == "false")
                {
                    MessageBoxResult dialogResult = MessageBox.Show("There is no access go the common application data.\nUse local application data instead.\n\nShow this message again?",
                        "WARNING", MessageBoxButton.YesNo);
                    System.Xml.XmlAttribute attb;
                    // Reuses an existing value attribute instead of appending a second one, so the
                    // element keeps a single value.
                    if (suppressNoCommonAppDataWarning.Attributes.Count < 1 || suppressNoCommonAppDataWarning.Attributes["value"] == null)
                    {
                        attb = doc.CreateAttribute("value");
                        suppressNoCommonAppDataWarning.Attributes.Append(attb);
                    }
                    else
                    {
                        attb = suppressNoCommonAppDataWarning.Attributes["value"];
                    }
                    // Yes (show it again) writes "false", which keeps it showing. Any other result
                    // writes "true", which stops the dialog on later calls.
                    if (dialogResult == MessageBoxResult.Yes)
                    {
                        attb.Value = "false";
                    }
                    else
                    { 
                        attb.Value = "true";
                    }
                }
                // One save covers the updated score list and the warning setting together.
                doc.Save(localAppDataPath);
            }
            else
            {
                // No file is read or written in this case, and a new score handed in is dropped.
                MessageBox.Show("Failed to open scores.", "Error");
            }
        }

        /// <summary>
        /// Reads the score file at path into doc. A missing file starts a fresh document: root
        /// element "Mines" with an empty "Scores" child, the same shape an existing file must have.
        /// It returns false, after a message box naming the kind ("common" or "local") of
        /// application data, when the file has no root node; then a new score handed in is dropped
        /// and the file stays as it is.
        /// </summary>
        private bool TryLoadScores(System.Xml.XmlDocument doc, string path, string dataKind, out System.Xml.XmlNode scoresRootNode, out System.Xml.XmlNode scoresNode)
        {
            scoresNode = null;
            if (!System.IO.File.Exists(path))
            {
                // CreateXmlDeclaration only builds a node; a node that is never appended does
                // not reach the saved file.
                doc.CreateXmlDeclaration("1.0", "UTF-8", "");
                scoresRootNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Mines", "");
                doc.AppendChild(scoresRootNode);
                scoresNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Scores", "");
                scoresRootNode.AppendChild(scoresNode);
                return true;
            }

            // XmlDocument.Load throws XmlException on malformed or empty content. Nothing in the
            // callers catches it, so the exception reaches the menu handler and the file is left
            // as it was.
            doc.Load(path);
            // ChildNodes[0] is taken as the root element. That holds only while nothing, such as
            // an XML declaration or a comment, comes before the root in the file. The XmlNodeList
            // indexer returns null, rather than throwing, when there is no such node.
            scoresRootNode = doc.ChildNodes[0];
            if (scoresRootNode == null)
            {
                MessageBox.Show("Unable to read " + dataKind + " application data from '" + path + "'. File content corrupt.");
                return false;
            }
            // The file must hold a Scores element directly under the root. Whatever comes back
            // here is passed on, and the next method uses it without a null check.
            scoresNode = scoresRootNode.FirstChildOfTypeName("Scores");
            return true;
        }

        /// <summary>
        /// Reports whether scores can go into the shared application data folder. It returns true
        /// only when the folder's mode has the write bit for others (S_IWOTH) set and an
        /// assembly-named subfolder exists or could be created. appDataPath comes back as that
        /// subfolder path whenever the stat step is reached. A throw before then leaves it as the
        /// bare folder or empty.
        /// </summary>
        private bool TryPrepareCommonApplicationDataPath(out string appDataPath)
        {
            appDataPath = string.Empty;
            try
            {
                appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Only the others-write bit on the parent folder is looked at. An existing
                // subfolder counts as usable no matter what its own mode is.
                return TryPrepareApplicationSubfolder(ref appDataPath, Mono.Unix.Native.FilePermissions.S_IWOTH);
            }
            catch (Exception e)
            {
                // Any exception counts as unusable. The message goes to the console only, and the
                // out path keeps whatever value it had reached.
                Console.WriteLine("Unable to access common application data path: " + e.Message);
            }

            return false;
        }
        /// <summary>
        /// Same steps as the shared variant, but it checks the owner-write bit (S_IWUSR) on the
        /// per-user folder. The bit is read from the mode alone, without comparing the owner to the
        /// current user. On any exception the out path is reset to empty.
        /// </summary>
        private bool TryPrepareLoacalApplicationDataPath(out string appDataPath)
        {
            appDataPath = string.Empty;
            try
            {
                appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // A new account may not have the per-user folder yet; it is created, as the
                // subfolder below is.
                System.IO.Directory.CreateDirectory(appDataPath);

                return TryPrepareApplicationSubfolder(ref appDataPath, Mono.Unix.Native.FilePermissions.S_IWUSR);
            }
            catch (Exception e)
            {
                Console.WriteLine("Unable to access local application data path: " + e.Message);
                
                // Resetting to empty makes the caller's IsNullOrEmpty check fail as well, on top
                // of the false return.
                appDataPath = string.Empty;
            }

            return false;
        }

        /// <summary>
        /// Reports whether the folder appDataPath has writeBit set in its mode and an
        /// assembly-named subfolder exists or could be created; appDataPath becomes that subfolder
        /// path once the mode has been read.
        /// </summary>
        private static bool TryPrepareApplicationSubfolder(ref string appDataPath, Mono.Unix.Native.FilePermissions writeBit)
        {
            string applicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            bool isApplicationDataAvailable = false;

            Stat status;
            // Syscall.stat follows symbolic links, so the mode tested is that of the target
            // folder. A non-zero result, for example when the path does not exist, leaves the
            // flag false.
            int result = Mono.Unix.Native.Syscall.stat(appDataPath, out status);
            if (result == 0 && (status.st_mode & writeBit) == writeBit)
            {
                isApplicationDataAvailable = true;
            }

            // The path is extended even when the folder is not usable, so the out value is
            // non-empty on a false return. Callers must check the flag as well.
            appDataPath = System.IO.Path.Combine(appDataPath, applicationName);

            // Directory.Exists and mkdir are two separate steps. If another process creates
            // the folder in between, mkdir fails and this call reports the folder as unusable.
            if (isApplicationDataAvailable && !System.IO.Directory.Exists(appDataPath))
            { 
                // ACCESSPERMS asks for mode 0777, but POSIX masks it with the process umask.
                // With umask 022 the new folder ends up 0755, so only the user who created it
                // can add files.
                result = Mono.Unix.Native.Syscall.mkdir(appDataPath, FilePermissions.ACCESSPERMS);
                if (result != 0)
                {
                    isApplicationDataAvailable = false;
                }
            }

            return isApplicationDataAvailable;
        }

        /// <summary>
        /// Inserts newScoreItem into scoresNode so the list stays ranked: higher score first, and
        /// on equal score the lower time first. Then it trims the list to 25 entries and shows all
        /// entries in the Scores dialog. A null newScoreItem skips the insert, but the trim and the
        /// dialog still run. scoresNode must not be null; it is dereferenced without a check.
        /// </summary>
        private void UpdateAndShowScores(ScoreItem newScoreItem, System.Xml.XmlNode scoresNode)
        {
            if (newScoreItem != null)
            {
                System.Xml.XmlNode nodeInsertBeforeItem = null;

                // The first existing entry that the new item beats decides the insert position, so
                // the walk stops there. Child nodes without a score attribute are stepped over and
                // never become the insert position. Example: the list holds 120/45, 100/30 and
                // 100/50 (score/time), and the new item is 100/40. It does not beat 120, ties 100
                // but 40 is not below 30, then ties 100 and 40 is below 50. So it goes in front of
                // the third entry.
                for (int i = 0; i < scoresNode.ChildNodes.Count; i++)
                {
                    System.Xml.XmlNode node = scoresNode.ChildNodes[i];
                    if (node.Attributes["score"] != null)
                    {
                        int nScore = 0;
                        // int.TryParse writes 0 into nScore when the text does not parse, so an
                        // unreadable stored score ranks as 0. Any new positive score beats it.
                        int.TryParse(node.Attributes["score"].Value, out nScore);
                        if (newScoreItem.Score > nScore)
                        {
                            nodeInsertBeforeItem = node;
                            break;
                        }
                        else if (newScoreItem.Score == nScore) 
                        {
                            // Without a time attribute, a stored entry with the same score is
                            // never overtaken on time, and the search moves on to the next entry.
                            if (node.Attributes["time"] != null)
                            {
                                int nTime = 1024;
                                // As with the score, a time text that fails to parse is read as 0.
                                // No new time is below 0, so such an entry is never overtaken on
                                // time.
                                int.TryParse(node.Attributes["time"].Value, out nTime);
                                if (newScoreItem.Time < nTime)
                                {
                                    nodeInsertBeforeItem = node;
                                    break;
                                }
                            }
                        }
                    }
                }    
                
                // The element name and the four attribute names written here are the names the
                // reading loop below looks up. Renaming one on either side leaves old files
                // unreadable or entries half-filled.
                System.Xml.XmlNode scoreNode = scoresNode.OwnerDocument.CreateNode(System.Xml.XmlNodeType.Element, "Score", null);
                System.Xml.XmlAttribute attb = scoresNode.OwnerDocument.CreateAttribute("score");
                // Score and time are stored as plain integer text, so the int.TryParse calls above
                // and below can read them back.
                attb.Value = newScoreItem.Score.ToString();
                scoreNode.Attributes.Append(attb);
                attb = scoresNode.OwnerDocument.CreateAttribute("time");
                attb.Value = newScoreItem.Time.ToString();
                scoreNode.Attributes.Append(attb);
                attb = scoresNode.OwnerDocument.CreateAttribute("date");
                attb.Value = newScoreItem.Date;
                scoreNode.Attributes.Append(attb);
                attb = scoresNode.OwnerDocument.CreateAttribute("player");
                attb.Value = newScoreItem.Player;
                scoreNode.Attributes.Append(attb);

                // AppendChild puts the new entry last when it beats nobody. With 25 entries
                // already stored, that makes 26, and the trim below removes the new entry again at
                // once. It is then neither kept nor shown.
                if (nodeInsertBeforeItem != null) 
                {
                    scoresNode.InsertBefore(scoreNode, nodeInsertBeforeItem);
                }
                else
                {
                    scoresNode.AppendChild(scoreNode);
                }
            }

            // Removing from the end drops the lowest-ranked entries, because insertion keeps the
            // list ordered from best to worst. Example: 26 children lose only the last one, and 30
            // children in a hand-edited file lose the last five. The trim runs even when no new
            // item was given.
            while (scoresNode.ChildNodes.Count > 25)
            { 
                scoresNode.RemoveChild(scoresNode.ChildNodes[scoresNode.ChildNodes.Count - 1]);
            }

            ObservableCollection<ScoreItem> scores = new ObservableCollection<ScoreItem>();

            // The rank shown is the position in the file plus one, so the first child is rank 1.
            // Entries skipped during insertion for lacking a score still take a rank here, with
            // score 0.
            for (int i = 0; i < scoresNode.ChildNodes.Count; i++)
            {
                System.Xml.XmlNode node = scoresNode.ChildNodes[i];
                int nScore = 0;
                int nTime = 0;
                if (node.Attributes["score"] != null)
                {
                    int.TryParse(node.Attributes["score"].Value, out nScore);
                }
                if (node.Attributes["score"] != null)
                {
                    int.TryParse(node.Attributes["time"].Value, out nTime);
                }
                // Every child of scoresNode must carry date and player attributes, because their
                // Value is read without a null check. A child lacking either makes this throw, and
                // the caller then does not save.
                scores.Add(new ScoreItem(i + 1, nScore, nTime, node.Attributes["date"].Value, node.Attributes["player"].Value));
            }

            Scores scoresWindow = new Scores();
            scoresWindow.ScoresListView.ItemsSource = scores;
            // ShowDialog blocks until the dialog closes. The caller saves the document only after
            // this returns, so the file on disk changes only once the user has closed the score
            // list.
            scoresWindow.ShowDialog();
            scoresWindow = null;
        }
        private void MenuItemFileExit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closes the application's main window, which need not be this instance when several
            // windows exist.
            XrwXAML.Application.Current.MainWindow.Close();
        }

        private void MenuItemQmarkHelp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A verbatim string, so the line breaks in source are the line breaks in the message.
            // The markup and underline tags are passed through as part of the text.
            MessageBox.Show(@"<markup><u>Overview</u>
The object of Mines is to locate all the mines as
quickly as possible without uncovering any of them.
If you uncover a mine, you lose the game.

<u>How to play</u>
- To restart a new game, click the smily.
- You can uncover a square by clicking it.
  If you uncover a mine, you lose the game.
- If a number appears on a square, it indicates
  how many mines are in the eight squares that
  surround the numbered one.
- To mark a square you suspect contains a mine,
  right-click it.
- The game area consists of the playing field,
  a mine counter and a timer.</markup>
", "Help for Mines for WPF application");
        }

        private void MenuItemQmarkAbout_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MessageBox.Show(@"Mines for WPF application version 0.9.
Written by Jan Example, 2015.

This application is open source.
It comes without any warranty - neither explicit nor implied.

It demonstrates the code sharing (write once, run anywhere)
between Windows WPF and Linux Roma Widget Set (Xrw) XAML wrapper.", "About Mines for WPF application");
        }
        /// <summary>
        /// Shows the seconds since the game started on the clock. Does nothing once _gameSolved is
        /// set or a mine has exploded, so the clock stops at the end of a game.
        /// </summary>
        private void HandleTimerTick(Object sender, EventArgs e)
        {
            if (_gameSolved || !_gameStateGood)
            {
                return;
            }

            ShowElapsedSeconds(ElapsedSeconds());
        }
    }
}
