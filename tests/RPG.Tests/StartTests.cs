/*
 * Boots a fresh game, lets it run for a moment, and checks the title menu state, the window size
 * and the backdrop map with its logic.
 */
using RPG.Area;
using Xunit;

namespace RPG.Tests
{
    public class StartTests
    {
        [Fact]
        public void GameStartsOnTitleMenuOverABackdropArea()
        {
            var game = Play.Start();
            {
                // The game first runs 30 frames, so the menu and its backdrop area are loaded
                // before the private fields are read.
                Play.Frames(game, 30);
                Assert.True(Play.Get<bool>(game, "FRONTEND"));
                Assert.Equal(832, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(704, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                var area = Play.Get<AreaMap>(game, "maparea");
                // The check passes if the backdrop is any one of these map names.
                Assert.Contains(area.MapFileName, new[] { "MENUMAP", "LF", "T7", "T6", "T12", "T9", "TOWN2", "T11" });
                Assert.NotNull(area.mapLogic);
            }
        }
    }
}
