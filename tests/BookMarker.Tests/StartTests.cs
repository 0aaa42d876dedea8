/*
 * Checks that a first start on an empty Conf folder creates and selects the デフォルト list, and that
 * closing saves settings and the list order.
 */
using System.IO;
using Xunit;

public class StartTests {
    [Fact]
    public void FirstStartCreatesDefaultListAndClosingSavesSettings() {
        var main = Ui.Start();
        Assert.Equal("デフォルト", main.CmbBookList.Text);
        Assert.True(File.Exists(Path.Combine(Ui.Conf, "デフォルト.lst")));
        // Moving the form first shows that closing saves its current position.
        main.Left = 120;
        Ui.Close(main);

        string ini = Ui.Read("Config.ini");
        Assert.Contains("FavoritesFN=デフォルト.lst", ini);
        Assert.Contains("Form_Left=120", ini);
        Assert.Contains("ShowStBar=1", ini);
        Assert.Equal("デフォルト", Ui.Read("OrderList.txt").Trim());
    }
}
