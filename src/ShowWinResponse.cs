/// <summary>
/// Holds a keno win and a poker win as two integers.
/// </summary>
public class ShowWinResponse
{
    public int kenoWin;
    public int pokerWin;
}
