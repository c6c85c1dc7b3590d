/*
 * Runs one minefield cell as a user control whose shown image is also its state: untouched,
 * marked, exploded or a neighbour count. Mouse-up handling reads and sets that image, gets
 * neighbour counts and cells to reveal from the main window, updates the window's shared mine
 * counter and lost flag, and then asks it to check for a solved game.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Mines
{
	public partial class BoardCell : UserControl
	{
		/// <summary>
		/// Whether this cell holds a mine; false until set through HasMine.
		/// </summary>
		bool _hasMine = false;

		static BoardCell ()
		{
		}

		public BoardCell ()
		{
			this.InitializeComponent (); // the Resource Pack will give us the Xaml Sources and compile the .g.cs for us ;-)
		}

		public bool HasMine
		{
			get { return this._hasMine; }
			set { this._hasMine = value; }
		}

		/// <summary>
		/// Turns the current image back into its resource key by comparing it with each named image
		/// in turn; returns an empty string when none matches.
		/// </summary>
		public string GetImageResourceName()
		{
			if (this.imageBoardCell.Source == this.FindResource("EightNeighbour") as ImageSource)
				return "EightNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("SevenNeighbour") as ImageSource)
				return "SevenNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("SixNeighbour") as ImageSource)
				return "SixNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("FifeNeighbour") as ImageSource)
				return "FifeNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("FourNeighbour") as ImageSource)
				return "FourNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("ThreeNeighbour") as ImageSource)
				return "ThreeNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("TwoNeighbour") as ImageSource)
				return "TwoNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("OneNeighbour") as ImageSource)
				return "OneNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("NoNeighbour") as ImageSource)
				return "NoNeighbour";
			if (this.imageBoardCell.Source == this.FindResource("Untouched") as ImageSource)
				return "Untouched";
			if (this.imageBoardCell.Source == this.FindResource("MarkedMine") as ImageSource)
				return "MarkedMine";
			if (this.imageBoardCell.Source == this.FindResource("ExplodedMine") as ImageSource)
				return "ExplodedMine";
			return String.Empty;
		}

		void HandleMouseLeave(object sender, MouseEventArgs e)
		{
			// Restores the light border once the pointer leaves.
			this.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDDDDDD"));
		}

		void HandleMouseEnter(object sender, MouseEventArgs e)
		{
			// Darker border while the pointer is over the cell.
			this.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF888888"));
		}

		/// <summary>
		/// Serves the clicked cell and also neighbours passed in during a flood reveal; a sender
		/// that is neither an image nor a cell is ignored.
		/// </summary>
		void HandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow mainWindow = XrwXAML.Application.Current.MainWindow as MainWindow;
			// After an explosion GameStateGood is false, so every later click is ignored.
			if (!mainWindow.GameStateGood)
				return; // we are/have lost.

			BoardCell boardCell = (sender is Image) ? this : sender as BoardCell;
			if (boardCell == null)
				return;

			if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
			{
				// Only hidden or marked cells can be opened; revealed cells return here, which
				// also stops a flood reveal from revisiting them.
				if (boardCell.imageBoardCell.Source != boardCell.FindResource("Untouched") as ImageSource
					&& boardCell.imageBoardCell.Source != boardCell.FindResource("MarkedMine") as ImageSource
				    )
					return;
				// explode
				if (this.HasMine)
				{
					boardCell.imageBoardCell.Source = boardCell.FindResource("ExplodedMine") as ImageSource;
					mainWindow.GameStateGood = false;
					boardCell.InvalidateVisual();
				}

				// compute neighbourhood mines
				else {
					// Opening a marked cell drops its mark, so the count taken by marking is given
					// back.
					if (boardCell.imageBoardCell.Source == boardCell.FindResource("MarkedMine") as ImageSource)
						mainWindow.UndetectedMines++;
					int countNeighbourMines = mainWindow.CountNeighbourMines(boardCell);
					// For example, 3 neighbouring mines shows ThreeNeighbour, and 0 shows
					// NoNeighbour.
					if (countNeighbourMines == 8)
						boardCell.imageBoardCell.Source = boardCell.FindResource("EightNeighbour") as ImageSource;
					else if (countNeighbourMines == 7)
						boardCell.imageBoardCell.Source = boardCell.FindResource("SevenNeighbour") as ImageSource;
					else if (countNeighbourMines == 6)
						boardCell.imageBoardCell.Source = boardCell.FindResource("SixNeighbour") as ImageSource;
					else if (countNeighbourMines == 5)
						boardCell.imageBoardCell.Source = boardCell.FindResource("FifeNeighbour") as ImageSource;
					else if (countNeighbourMines == 4)
						boardCell.imageBoardCell.Source = boardCell.FindResource("FourNeighbour") as ImageSource;
					else if (countNeighbourMines == 3)
						boardCell.imageBoardCell.Source = boardCell.FindResource("ThreeNeighbour") as ImageSource;
					else if (countNeighbourMines == 2)
						boardCell.imageBoardCell.Source = boardCell.FindResource("TwoNeighbour") as ImageSource;
					else if (countNeighbourMines == 1)
						boardCell.imageBoardCell.Source = boardCell.FindResource("OneNeighbour") as ImageSource;
					else
						boardCell.imageBoardCell.Source = boardCell.FindResource("NoNeighbour") as ImageSource;
					boardCell.InvalidateVisual();

					// unhide background neighbour cells if needed (countNeighbourMines == 0)
					if (countNeighbourMines == 0)
					{
						// With no mines around, each neighbour the window returns is handled as a
						// left click on it; this cell is already revealed, so a nested call back
						// to it stops at the guard.
						List<object> nextUnhidableNeighbour = mainWindow.NextUnhidableNeighbour(boardCell);
						foreach (object uiElement in nextUnhidableNeighbour)
							this.HandleMouseUp(uiElement, e);
					}
				}
			}
			else if (e.ChangedButton == System.Windows.Input.MouseButton.Right)
			{
				if (boardCell.imageBoardCell.Source != boardCell.FindResource("Untouched") as ImageSource
				    && boardCell.imageBoardCell.Source != boardCell.FindResource("MarkedMine") as ImageSource
				    )
					return;
				// mark a cell empty or filled with a mine.
				if (boardCell.imageBoardCell.Source == boardCell.FindResource("Untouched") as ImageSource)
				{
					// Marks are limited to the undetected count, so the counter never goes below
					// zero.
					if (mainWindow.UndetectedMines == 0)
						return; // no mines left for marking or solving the game.
					mainWindow.UndetectedMines--;
					boardCell.imageBoardCell.Source = boardCell.FindResource("MarkedMine") as ImageSource;
					boardCell.InvalidateVisual();
				}
				else {
					// Unmarking gives back the count taken when the cell was marked.
					mainWindow.UndetectedMines++;
					boardCell.imageBoardCell.Source = boardCell.FindResource("Untouched") as ImageSource;
					boardCell.InvalidateVisual();
				}
			}
			// Reached by every click that passes the guards, including each nested call of a flood
			// reveal.
			mainWindow.CheckGameSolved();
		}
	}
}
