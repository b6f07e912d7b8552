/*
 * Drives Game.Command as a console user would and checks the printed screen text. Menu and Board
 * reach a fresh menu or board through the end scene. This gives each test the same starting turn
 * and names, whatever the previous test left in the scripts' statics. Do returns only the screen
 * after its last command. Tile commands give x then z, with piece 1 starting at (0, 0) and piece 2
 * at (4, 4).
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scripts' statics, never run in parallel.
public class GameTests
{
    /// <summary>
    /// Rows run from z 4 down to 0, with every stone present and both pieces in their starting
    /// corners.
    /// </summary>
    const string FullBoard = "4  o o o o 2\n3  o o o o o\n2  o o o o o\n1  o o o o o\n0  1 o o o o\n";
    // Player 1 traps player 2 in its corner; player 2's last removal leaves it no free neighbour.
    static readonly string[] Win = { "tile 1 1", "tile 4 3", "tile 3 4", "tile 0 0", "tile 2 2", "tile 3 3", "tile 4 4", "tile 3 4", "tile 2 3", "tile 0 4" };

    /// <summary>
    /// With no commands it returns an empty string.
    /// </summary>
    static string Do(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
            screen = Game.Command(command);
        return screen;
    }

    // The end scene resets the turn and the names, as after a finished game.
    static string Menu()
    {
        Game.Load("end");
        return Do("click Main Menu");
    }

    static string Board()
    {
        Menu();
        return Do("click Play");
    }

    [Fact]
    public void NamesShowForThePlayerToMoveAndEmptyOnesTheDefault()
    {
        Menu();
        string screen = Do("name 1 Alice", "name 2 Bob", "name 2", "click Play");
        Assert.Contains("Player1 Text: Alice\nPlayer2 Text: \n", screen);
        // Player 1 moves to (1, 1) and removes (0, 0), so the turn passes. Only the side to move
        // shows text, and player 2's emptied name shows as Player 2.
        Assert.Contains("Player1 Text: \nPlayer2 Text: Player 2\n", Do("tile 1 1", "tile 0 0"));
    }

    [Fact]
    public void PlayOpensTheBoard()
    {
        string screen = Board();
        Assert.StartsWith("== game ==", screen);
        Assert.Contains("Instruction: Move....!!!\n", screen);
        Assert.Contains(FullBoard, screen);
    }

    [Fact]
    public void MoveGoesOneSquareDiagonalsToo()
    {
        Board();
        // (2, 2) is two squares from piece 1 at (0, 0), so it is refused and the board is
        // unchanged; (1, 1) is one diagonal step away.
        string screen = Do("tile 2 2");
        Assert.Contains("Instruction: Invalid Move... Try Again!\n", screen);
        Assert.Contains(FullBoard, screen);
        screen = Do("tile 1 1");
        Assert.Contains("Instruction: Now Destroy...\n", screen);
        Assert.Contains("1  o 1 o o o\n0  o o o o o\n", screen);
    }

    [Fact]
    public void PlayerTwoMovesOnlyNextToItself()
    {
        Board();
        // After player 1's turn, piece 2 at (4, 4) cannot reach (2, 2) but can reach (3, 3).
        Assert.Contains("Instruction: Invalid Move... Try Again!\n", Do("tile 1 1", "tile 0 0", "tile 2 2"));
        string screen = Do("tile 3 3");
        Assert.Contains("Instruction: Now Destroy...\n", screen);
        Assert.Contains("4  o o o o o\n3  o o o 2 o\n", screen);
    }

    [Fact]
    public void RemovePassesTheTurnButNotUnderAPiece()
    {
        Board();
        // (1, 1) now holds piece 1, so its stone cannot be removed.
        Assert.Contains("Instruction: Cannot destroy that stone... Try Another!\n", Do("tile 1 1", "tile 1 1"));
        string screen = Do("tile 0 0");
        Assert.Contains("Player1 Text: \nPlayer2 Text: Player 2\n", screen);
        Assert.Contains("1  o 1 o o o\n0  . o o o o\n", screen);
    }

    [Fact]
    public void RemovingTheOpponentsLastFreeNeighbourWins()
    {
        Menu();
        Do("name 1 Alice", "click Play");
        // All but the last command leave the game scene running; the last one ends it.
        Assert.StartsWith("== game ==", Do(Win[..^1]));
        string screen = Do(Win[^1]);
        Assert.StartsWith("== end ==", screen);
        Assert.Contains("Result: Alice wins!!\n", screen);
    }

    [Fact]
    public void UndoTakesBackTheLastMoveOrRemovalOnce()
    {
        string screen = Board();
        // Undo before any move leaves the screen exactly as it was.
        Assert.Equal(screen, Do("click Undo"));
        screen = Do("tile 1 1", "click Undo");
        Assert.Contains("Instruction: Move....!!!\n", screen);
        Assert.Contains(FullBoard, screen);
        Do("tile 1 1", "tile 0 0");
        screen = Do("click Undo");
        Assert.Contains("Player1 Text: Player 1\n", screen);
        Assert.Contains("Instruction: Now Destroy...\n", screen);
        Assert.Contains("1  o 1 o o o\n0  o o o o o\n", screen);
        // A second undo in a row changes nothing.
        Assert.Equal(screen, Do("click Undo"));
    }

    [Fact]
    public void UndoTakesBackPlayerTwosMoveAndRemoval()
    {
        Board();
        string screen = Do("tile 1 1", "tile 0 0", "tile 3 3", "click Undo");
        Assert.Contains("Instruction: Move....!!!\n", screen);
        Assert.Contains("4  o o o o 2\n3  o o o o o\n", screen);
        screen = Do("tile 3 3", "tile 0 1", "click Undo");
        Assert.Contains("Player1 Text: \nPlayer2 Text: Player 2\nInstruction: Now Destroy...\n", screen);
        Assert.Contains("1  o 1 o o o\n0  . o o o o\n", screen);
    }

    [Fact]
    public void UndoBeforeTheFirstMoveAfterAFinishedGameChangesNothing()
    {
        Board();
        Do(Win);
        // Win leaves the end scene showing, and Play Again there opens a new board.
        string screen = Do("click Play Again", "click Undo");
        Assert.Contains("Player1 Text: Player 1\nPlayer2 Text: \nInstruction: Move....!!!\n", screen);
    }

    [Fact]
    public void PauseHidesTheHudAndResumeShowsIt()
    {
        Board();
        string screen = Do("click Pause button");
        Assert.DoesNotContain("Instruction", screen);
        Assert.DoesNotContain("Player1 Text", screen);
        // Buttons print in the order they were made. Undo, which sits outside the panel, stays
        // listed, while the Pause button does not.
        Assert.Contains("buttons: Undo, Resume, Restart, Settings, Quit\nmusic off, time scale 0\n", screen);
        screen = Do("click Resume");
        Assert.Contains("Instruction: Move....!!!\n", screen);
        Assert.Contains("buttons: Undo, Pause button\nmusic on, time scale 1\n", screen);
    }

    [Fact]
    public void SettingsTurnsTheMusicOffAndOn()
    {
        Board();
        Assert.Contains("Settings label: Audio OFF\n", Do("click Pause button", "click Settings"));
        Assert.Contains("music off, time scale 1\n", Do("click Resume"));
        Assert.Contains("Settings label: Audio ON\n", Do("click Pause button", "click Settings"));
        Assert.Contains("music on, time scale 1\n", Do("click Resume"));
    }

    [Fact]
    public void RestartGivesPlayerOneAFullBoardAndTheDefaultNames()
    {
        Menu();
        string screen = Do("name 1 Alice", "click Play", "tile 1 1", "tile 0 0", "click Pause button", "click Restart");
        Assert.Contains("Player1 Text: Player 1\nPlayer2 Text: \nInstruction: Move....!!!\n", screen);
        Assert.Contains(FullBoard, screen);
    }

    [Fact]
    public void PlayAgainAndMainMenuLoadTheirScenes()
    {
        Game.Load("end");
        Assert.Contains(FullBoard, Do("click Play Again"));
        Game.Load("end");
        Assert.StartsWith("== menu ==", Do("click Main Menu"));
    }

    [Fact]
    public void SpaceSavesAScreenshot()
    {
        // A fresh temporary folder, so any file found there can only come from this test.
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        Board();
        DateTime before = DateTime.Now;
        Do("key space");
        // Screenshot names go to the second, so both times taken around the frame are tried, in
        // case a second boundary falls between them.
        Assert.Contains(new[] { before, DateTime.Now }, t => File.Exists(Path.Combine(Application.dataPath, t.ToString("yyyy-MM-dd-HH-mm-ss") + ".png")));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // Reset first, since quit is static and would keep a true value from an earlier run.
        Game.quit = false;
        Board();
        Do("click Pause button", "click Quit");
        Assert.True(Game.quit);
    }
}
