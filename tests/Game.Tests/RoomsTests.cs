/*
 * Walks the house scene built by KucaScena between rooms and checks which 2D and which 3D room are
 * showing. A sub-room such as decor (2D 6 over 3D 2), dress-up (8 over 4) or piano (9 over 5)
 * keeps track of where it was opened from, so going back returns there. A full screen hides every
 * room (-1, -1) and the shared HUD, and closing it goes back to the last main room.
 */
using UnityEngine;
using Xunit;

public class RoomsTests : EngineTest {

	[Fact]
	public void J7_MovesBetweenTheRoomsAndBackFromDecorDressUpAndPiano() {
		KucaScena k = KucaScena.Napravi();
		Assert.Equal(0, k.Soba2D());
		Assert.Equal(0, k.Soba3D());

		k.tok.UpaliSobuKuhinju();
		Assert.Equal((1, 1), (k.Soba2D(), k.Soba3D()));
		k.Tapni("KupatiloSobaDugme");
		Assert.Equal((2, 2), (k.Soba2D(), k.Soba3D()));
		// lastSelectedRoom follows the main rooms only.
		Assert.Equal(ScreenFlowController.roomEnum.BathRoom, ScreenFlowController.lastSelectedRoom);

		k.Tapni("DecorDugme");
		Assert.Equal((6, 2), (k.Soba2D(), k.Soba3D()));
		// Decor hides the shared HUD and the pet; going back shows both again.
		Assert.False(k.zajednicko.activeSelf);
		Assert.False(k.model.gameObject.activeSelf);
		k.tok.UpaliPrethodnuSobu();
		Assert.Equal((2, 2), (k.Soba2D(), k.Soba3D()));
		Assert.True(k.zajednicko.activeSelf);
		Assert.True(k.model.gameObject.activeSelf);

		k.Tapni("DressUpDugme");
		Assert.Equal((8, 4), (k.Soba2D(), k.Soba3D()));
		// Opening dress-up from the bathroom is recorded, and going back lands in 2D room 2.
		Assert.True(BathRoom2DController.DressUpIzKupatilo);
		k.tok.UpaliPrethodnuSobu();
		Assert.Equal(2, k.Soba2D());

		k.Tapni("SpavacaSobaDugme");
		Assert.Equal((3, 3), (k.Soba2D(), k.Soba3D()));
		k.tok.UpaliKlavirSobu();
		Assert.Equal((9, 5), (k.Soba2D(), k.Soba3D()));
		// The piano room leaves lastSelectedRoom at BedRoom, so going back returns to the bedroom
		// with its marker on.
		Assert.Equal(ScreenFlowController.roomEnum.BedRoom, ScreenFlowController.lastSelectedRoom);
		k.tok.UpaliPrethodnuSobu();
		Assert.Equal((3, 3), (k.Soba2D(), k.Soba3D()));
		Assert.True(k.hud.aktivnaSobaSpavanje.activeSelf);
		Assert.False(k.hud.aktivnaSobaKupatilo.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFullScreenHidesEveryRoomAndClosingItGoesBackToTheLastMainRoom() {
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKuhinju();
		k.Tapni("PotionsDugme");

		Assert.True(k.ekrani[(int)FullScreenController.uloga.frizider].activeSelf);
		Assert.Equal((-1, -1), (k.Soba2D(), k.Soba3D()));
		Assert.False(Scene3dController.scene3dController.sve3D.activeSelf);
		Assert.False(k.zajednicko.activeSelf);

		k.tok.UpaliPrethodnuSobu();
		Assert.False(k.ekrani[(int)FullScreenController.uloga.frizider].activeSelf);
		Assert.Equal((1, 1), (k.Soba2D(), k.Soba3D()));
		Assert.True(Scene3dController.scene3dController.sve3D.activeSelf);
		Assert.True(k.zajednicko.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
