/*
 * Supplies the game's player-visible text in Portuguese, Spanish or English. Each string picks its
 * branch from the device's system language, and any language other than Portuguese or Spanish
 * falls back to English. Every text is built once by a static field initializer, so the language
 * choice is fixed when the class (or a nested class) is first initialized; a later change of
 * system language leaves the texts as they were. Plain texts sit in readonly fields, grouped into
 * nested static classes by screen. Lookup tables map enum values or game types to names, and later
 * tables and descriptions are built from earlier fields, so the written order of the initializers
 * matters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Static field initializers here run top to bottom in the order written. A field that reads one
/// declared below it sees null: a table entry would then hold null, and a concatenation would
/// silently drop the text, because null concatenates as empty. Keep every dependency above the
/// fields that use it. An exception thrown by any initializer, such as a missing dictionary key,
/// surfaces as a TypeInitializationException and leaves the whole class unusable.
/// </summary>
public static class Strings {
	
	/// <summary>
	/// Reads Application.systemLanguage on every access without caching it. Both flags below, and
	/// every ternary in this class, go through this property, so all initializers compare against
	/// the same platform value.
	/// </summary>
	private static SystemLanguage Language { get { return Application.systemLanguage; } }
	/// <summary>
	/// True only for SystemLanguage.Portuguese. Every localized initializer tests this flag first,
	/// so each choice has the shape Portugues ? PT : Spanish ? ES : EN. For example, a French
	/// device fails both tests and gets the English literal.
	/// </summary>
	public static bool Portugues { get { return Language == SystemLanguage.Portuguese; } }
	/// <summary>
	/// True only for SystemLanguage.Spanish. Because the ternaries test it after Portugues, it only
	/// decides the result when the language is not Portuguese. The LocalNotification texts further
	/// down never consult it.
	/// </summary>
	public static bool Spanish { get { return Language == SystemLanguage.Spanish; } }
	

    /// <summary>
    /// Declared ahead of InterfaceStrings, which stores this same reference under its Loading key.
    /// Moving this field below that table would leave a null value in that entry, because
    /// initializers run in written order.
    /// </summary>
    public static readonly string LOADING = Portugues ? "Carregando..." : Spanish ? "Cargando..." : "Loading...";
	/// <summary>
	/// Also read by PurchasesTexts.COINPACKVIDEO_NAME. That nested class reaches it through
	/// Strings, so the outer initializers have already run and the value is set by the time it is
	/// copied.
	/// </summary>
	public static readonly string WATCH_VIDEO = Portugues ? "Assistir Vídeo" : Spanish ? "Ver Video" : "Watch Video";
	/// <summary>
	/// ON and OFF are separate from the Activated entry in InterfaceStrings, which reads
	/// "Enabled"/"Ativado"/"Habilitado" rather than "On"/"Ativado"/"Activado". The two share text
	/// only in Portuguese.
	/// </summary>
	public static readonly string ON = Portugues ? "Ativado" : Spanish ? "Activado" : "On";
	public static readonly string OFF = Portugues ? "Desativado" : Spanish ? "Desactivado" : "Off";
	public static readonly string DOUBLE_HIT = Portugues ? "Duplo Acerto" : Spanish ? "Golpe Doble" : "Double Hit";
	/// <summary>
	/// The plural is read again further down: SpinningMissionsTexts.TWO_BIRDS_PROGRESS stores this
	/// reference, and the EXECUTE_X_DOUBLE_HITS mission description concatenates it. Editing these
	/// words therefore changes both of those texts.
	/// </summary>
	public static readonly string DOUBLE_HIT_PLURAL = Portugues ? "Duplos Acertos" : Spanish ? "Golpes Doble" : "Double Hits";
	public static readonly string MULTI_HIT = Portugues ? "Multi Acerto" : Spanish ? "Golpe Múltiplo" : "Multi Hit";
	public static readonly string PACKS_OF = Portugues ? "Pacotes de" : Spanish ? "Paquetes de" : "Packs of";
	public static readonly string UPGRADE = Portugues ? "Melhoria" : Spanish ? "Modernización" : "Upgrade";
	public static readonly string LEVEL = Portugues ? "Nível" : Spanish ? "Nivel" : "Level";
	/// <summary>
	/// WAVE uses a different word in each language ("Ataque", "Asalto", "Wave"). CLEARED shares
	/// "Derrotado" between Portuguese and Spanish.
	/// </summary>
	public static readonly string WAVE = Portugues ? "Ataque" : Spanish ? "Asalto" : "Wave";
	public static readonly string CLEARED = Portugues ? "Derrotado" : Spanish ? "Derrotado" : "Cleared";
	public static readonly string BEST_SCORE = Portugues ? "Recorde" : Spanish ? "Mejor Pontuación" : "Best Score";

	/// <summary>
	/// FREE holds the same three texts as the Free entry in InterfaceStrings, but the two are
	/// separate literals, so editing one leaves the other unchanged.
	/// </summary>
	public static readonly string FREE = Portugues ? "Grátis" : Spanish ? "Gratis" : "Free";
	/// <summary>
	/// Default name text, localized like the rest. Because it is fixed at initialization, it stays
	/// in the startup language for the whole run.
	/// </summary>
	public static readonly string DEFAULT_USER_NAME = Portugues ? "Anônimo" : Spanish ? "Anónimo" : "Anonymous";

	/// <summary>
	/// STORE_CONSUMABLE_PACKS and STORE_COIN_PACKS below resolve to identical text in all three
	/// languages. They are distinct fields, so either can be reworded without affecting the other.
	/// </summary>
	public static readonly string STORE_CONSUMABLE_PACKS = Portugues ? "Pacotes" : Spanish ? "Paquetes" : "Packs";
	/// <summary>
	/// STORE_CONSUMABLE_UPGRADES reads "Bombs", and "Bombas" in both other languages. The upgrades
	/// label used by InterfaceStrings is STORE_WEAPON_UPGRADES, not this field.
	/// </summary>
	public static readonly string STORE_CONSUMABLE_UPGRADES = Portugues ? "Bombas" : Spanish ? "Bombas" : "Bombs";
	public static readonly string STORE_WEAPONS = Portugues ? "Armas" : Spanish ? "Armas" : "Weapons";
	public static readonly string STORE_LIFEANDSHIELD = Portugues ? "Vida e Escudo" : Spanish ? "Vida y Escudo" : "Life & Shield";
	/// <summary>
	/// STORE_ONFIRE yields "OnFire" in every branch, so the language test has no effect on its
	/// value.
	/// </summary>
	public static readonly string STORE_ONFIRE = Portugues ? "OnFire" : Spanish ? "OnFire" : "OnFire";
	public static readonly string STORE_COIN_PACKS = Portugues ? "Pacotes" : Spanish ? "Paquetes" : "Packs";
	/// <summary>
	/// STORE_CONSUMABLES, STORE_WEAPON_UPGRADES and STORE_MORE_FUNDING are reused by reference in
	/// InterfaceStrings under the Consumables, Upgrades and MoreFunding keys. That is why they must
	/// stay declared above that table.
	/// </summary>
	public static readonly string STORE_CONSUMABLES = Portugues ? "Consumíveis" : Spanish ? "Consumibles" : "Consumables";
	public static readonly string STORE_WEAPON_UPGRADES = Portugues ? "Melhorias" : Spanish ? "Modernizaciones" : "Upgrades";
	public static readonly string STORE_MORE_FUNDING = Portugues ? "Mais Moedas" : Spanish ? "Más Monedas" : "More Funding";

	/// <summary>
	/// These private names are building blocks for BOSSES_NAMES, CHARACTERS_NAMES, TUTORIAL_NAMES
	/// and several mission descriptions, so they must remain above all of those. If one were moved
	/// below, its table entries would hold null, and English possessives such as FANATIC_NAME + "'s
	/// " would lose the name and start with "'s".
	/// </summary>
	private static readonly string MACHINIST_NAME = Portugues ? "Maquinista" : Spanish ? "Maquinista" : "Machinist";
	/// <summary>
	/// TERROR_NAME is "Terror" in all three languages. In English it also forms possessives, such
	/// as "Terror's Thunderhawk" in TUTORIAL_NAMES and in the DESTROY_TERROR mission description.
	/// </summary>
	private static readonly string TERROR_NAME    = Portugues ? "Terror" : Spanish ? "Terror" : "Terror";
	private static readonly string FANATIC_NAME   = Portugues ? "Fanático" : Spanish ? "Fanático" : "Fanatic";

	/// <summary>
	/// SHIELD_NAME feeds the Shield entries of TUTORIAL_NAMES and UNLOCKABLES_NAMES, and
	/// LIFE_BAR_NAME feeds the Life entry of TUTORIAL_NAMES. Portuguese and Spanish share the same
	/// wording for both.
	/// </summary>
	private static readonly string SHIELD_NAME    = Portugues ? "Escudo Regenerativo" : Spanish ? "Escudo Regenerativo" : "Regenerative Shield";
	private static readonly string LIFE_BAR_NAME  = Portugues ? "Barra de Vida" : Spanish ? "Barra de Vida" : "Life Bar";

	/// <summary>
	/// Two OnFire forms exist. ONFIRE_MODE_NAME ("OnFire Mode", "Modo OnFire") is used by tutorial,
	/// unlockable and trigger-count mission texts. ONFIRE_MODE_SIMPLE_NAME is the bare "OnFire" in
	/// every language and only appears in the destroy-with-OnFire mission description.
	/// </summary>
	private static readonly string ONFIRE_MODE_NAME = Portugues ? "Modo OnFire" : Spanish ? "Modo OnFire" : "OnFire Mode";
	private static readonly string ONFIRE_MODE_SIMPLE_NAME = Portugues ? "OnFire" : Spanish ? "OnFire" : "OnFire";

	//***********************************
	//    INTERFACE
	//***********************************

    public static readonly Dictionary<Enums.eLocalizedInterfaceStrings, string> InterfaceStrings = new Dictionary<Enums.eLocalizedInterfaceStrings, string>() {
		
		{ Enums.eLocalizedInterfaceStrings.GoToWar, Portugues ? "Ir à Guerra" : Spanish ? "Ir a la Guerra" : "Go to War" }, 

		{ Enums.eLocalizedInterfaceStrings.Missions, Portugues ? "Missões" : Spanish ? "Misiones" : "Missions" }, 

		{ Enums.eLocalizedInterfaceStrings.Music, Portugues ? "Música" : Spanish ? "Música" : "Music" }, 
		{ Enums.eLocalizedInterfaceStrings.Effects, Portugues ? "Efeitos" : Spanish ? "Efectos" : "Effects" }, 
		{ Enums.eLocalizedInterfaceStrings.Voice, Portugues ? "Voz" : Spanish ? "Voz" : "Voice" }, 

		{ Enums.eLocalizedInterfaceStrings.BackToWar, Portugues ? "Voltar à Guerra" : Spanish ? "Volver a la Guerra" : "Back to War" }, 

		{ Enums.eLocalizedInterfaceStrings.Loading, LOADING }, 

		{ Enums.eLocalizedInterfaceStrings.Settings, Portugues ? "Configurações" : Spanish ? "Ajustes" : "Settings" }, 
		
		{ Enums.eLocalizedInterfaceStrings.Achievements, Portugues ? "Proezas" : Spanish ? "Logros" : "Achievements" }, 
		{ Enums.eLocalizedInterfaceStrings.Leaderboards, Portugues ? "Placares" : Spanish ? "Clasificaciones" : "Leaderboards" }, 

		{ Enums.eLocalizedInterfaceStrings.Credits, Portugues ? "Créditos" : Spanish ? "Créditos" : "Credits" }, 
		
		{ Enums.eLocalizedInterfaceStrings.Armory, Portugues ? "Arsenal" : Spanish ? "Arsenal" : "Armory" }, 
		{ Enums.eLocalizedInterfaceStrings.Consumables, STORE_CONSUMABLES }, 
		{ Enums.eLocalizedInterfaceStrings.Upgrades, STORE_WEAPON_UPGRADES }, 
		{ Enums.eLocalizedInterfaceStrings.MoreFunding, STORE_MORE_FUNDING }, 
		
		{ Enums.eLocalizedInterfaceStrings.StatusReport, Portugues ? "Relatório" : Spanish ? "Informe" : "Status Report" }, 
		{ Enums.eLocalizedInterfaceStrings.TotalScore, Portugues ? "Pontuação" : Spanish ? "Puntos Totales" : "Total Score" }, 
		{ Enums.eLocalizedInterfaceStrings.LevelMultiplier, Portugues ? "Multiplicador\nde Nível" : Spanish ? "Multiplicador\nde Nivel" : "Level\nMultiplier" }, 

		{ Enums.eLocalizedInterfaceStrings.FundingCollected, Portugues ? "Moedas" : Spanish ? "Monedas" : "Coins" }, 
		{ Enums.eLocalizedInterfaceStrings.DiamondsCollected, Portugues ? "Diamantes" : Spanish ? "Diamantes" : "Diamonds" }, 
		
		{ Enums.eLocalizedInterfaceStrings.LevelUp, Portugues ? "Novo Nível" : Spanish ? "Nuevo Nivel" : "Level Up" }, 
		{ Enums.eLocalizedInterfaceStrings.YouHaveReached, Portugues ? "Você alcançou o" : Spanish ? "Tú alcanzaste el" : "You have reached" }, 
		{ Enums.eLocalizedInterfaceStrings.BeenPromoted, Portugues ? "e foi promovido para" : Spanish ? "y fuiste promovido a" : "and been promoted to" }, 
		{ Enums.eLocalizedInterfaceStrings.TerrorsForces, Portugues ? "Os exércitos de Terror\nse fortalecem!" : Spanish ? "¡El ejército de Terror\nse fortalece!" : "Terror's forces\ngrow stronger!" }, 
		{ Enums.eLocalizedInterfaceStrings.NewFeature, Portugues ? "Novo recurso\nliberado!" : Spanish ? "¡Nuevo recurso\ndisponible!" : "New feature\nunlocked!" }, 
		{ Enums.eLocalizedInterfaceStrings.NewPurchase, Portugues ? "Nova compra disponível!" : Spanish ? "¡Nueva compra disponible!" : "New purchase available!" }, 
		{ Enums.eLocalizedInterfaceStrings.VisitArmory, Portugues ? "Visite o Arsenal" : Spanish ? "Visite el Arsenal" : "Visit the Armory" }, 
		
		{ Enums.eLocalizedInterfaceStrings.GameOverNext, Portugues ? "Avançar" : Spanish ? "Avanzar" : "Next" }, 
		{ Enums.eLocalizedInterfaceStrings.NextUnlock, Portugues ? "Recurso do\npróximo nível:" : Spanish ? "Recurso del\npróximo nivel" : "Next level\nfeature:" }, 

		{ Enums.eLocalizedInterfaceStrings.Skip, Portugues ? "Pular" : Spanish ? "Omitir" : "Skip" }, 

		{ Enums.eLocalizedInterfaceStrings.NewRecord, Portugues ? "Novo Recorde" : Spanish ? "Nuevo Récord" : "New Record" }, 
		
		{ Enums.eLocalizedInterfaceStrings.DialogNext, Portugues ? "Próx." : Spanish ? "Próx." : "Next" }, 
		{ Enums.eLocalizedInterfaceStrings.DialogOk, Portugues ? "Ok" : Spanish ? "Ok" : "Ok" }, 

		{ Enums.eLocalizedInterfaceStrings.PopUpCancel, Portugues ? "Cancelar" : Spanish ? "Cancelar" : "Cancel" }, 
		{ Enums.eLocalizedInterfaceStrings.PopUpOk, Portugues ? "Ok" : Spanish ? "Ok" : "Ok" }, 
		{ Enums.eLocalizedInterfaceStrings.PopUpYes, Portugues ? "Sim" : Spanish ? "Sí" : "Yes" }, 
		{ Enums.eLocalizedInterfaceStrings.PopUpNo, Portugues ? "Não" : Spanish ? "No" : "No" }, 

		{ Enums.eLocalizedInterfaceStrings.ArmoryBuy, Portugues ? "Comprar" : Spanish ? "Comprar" : "Buy" }, 

		{ Enums.eLocalizedInterfaceStrings.ProductionDesign, Portugues ? "Produção/Design" : Spanish ? "Producción/Design" : "Production/Design" }, 
		{ Enums.eLocalizedInterfaceStrings.Art, Portugues ? "Arte" : Spanish ? "Arte" : "Art" }, 
		{ Enums.eLocalizedInterfaceStrings.Programming, Portugues ? "Programação" : Spanish ? "Programación" : "Programming" }, 
		{ Enums.eLocalizedInterfaceStrings.MusicVoiceSound, Portugues ? "Música e Efeitos Sonoros" : Spanish ? "Música y Efectos de Sonido" : "Music, Sound, Voiceover Director" },
		{ Enums.eLocalizedInterfaceStrings.Voices, Portugues ? "Vozes" : Spanish ? "Voces" : "Voices" }, 
		{ Enums.eLocalizedInterfaceStrings.PromoVideo, Portugues ? "Vídeo Promocional" : Spanish ? "Video Promocional" : "Promotional Video" }, 
		{ Enums.eLocalizedInterfaceStrings.DevelopedBy, Portugues ? "Desenvolvido pela" : Spanish ? "Desarrollado por" : "Developed by" }, 

		{ Enums.eLocalizedInterfaceStrings.WatchVideo_Watch, Portugues ? "Assistir" : Spanish ? "Ver" : "Watch" },  
		{ Enums.eLocalizedInterfaceStrings.WatchVideo_Video, Portugues ? "Vídeo" : Spanish ? "Video" : "Video" },  

		{ Enums.eLocalizedInterfaceStrings.MissileQuantityDisplay, Portugues ? "quantidade de\nmísseis" : Spanish ? "cantidad de\nmísiles" : "missile quantity\ndisplay"},

		{ Enums.eLocalizedInterfaceStrings.TutText_01_LaunchMissile_TouchDragDrop, 		   Portugues ? "Toque, Arraste, Solte"   : Spanish ? "Toca, Arrastra, Suelta"   : "Touch, Drag, Drop"	  },
		{ Enums.eLocalizedInterfaceStrings.TutText_01_LaunchMissile_ToLaunchAMissile, 	   Portugues ? "para lançar um míssil"   : Spanish ? "para lanzar un misil"     : "to launch a missile"   },

		{ Enums.eLocalizedInterfaceStrings.TutText_02_Use2Missiles_Use2Missiles, 		   Portugues ? "Use 2 mísseis"           : Spanish ? "Utiliza 2 mísiles"      : "Use 2 missiles"        },
		{ Enums.eLocalizedInterfaceStrings.TutText_02_Use2Missiles_ToDestroyTheTank, 	   Portugues ? "para destruir o tanque"  : Spanish ? "para destruir el tanque" : "to destroy the tank"   },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_03_DoNotHitAlly_DoNotHit, 			   Portugues ? "Não acerte"              : Spanish ? "No golpee"            : "Do NOT hit"            },
		{ Enums.eLocalizedInterfaceStrings.TutText_03_DoNotHitAlly_TheAlly, 			   Portugues ? "o aliado"                : Spanish ? "al aliado"            : "the ally"              },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_04_HitHimNow_HitHim, 				   Portugues ? "Rápido! Use 2 mísseis"   : Spanish ? "¡Rápido! ¡Utiliza 2 mísiles" : "Hurry! Use 2 missiles"   },
		{ Enums.eLocalizedInterfaceStrings.TutText_04_HitHimNow_Now, 					   Portugues ? "para cancelar o tiro do boss!" : Spanish ? "para cancelar el tiro del jefe!" : "to cancel the boss' shot!" },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_05_UseNuclear_UseA, 					   Portugues ? "Use uma"                 : Spanish ? "Utiliza una"      : "Use a"                 },
		{ Enums.eLocalizedInterfaceStrings.TutText_05_UseNuclear_NuclearBomb, 			   Portugues ? "Bomba Nuclear"           : Spanish ? "Bomba Nuclear"    : "Nuclear Bomb"          },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_06_DoNotMiss, 						   Portugues ? "Destrua os carros\npara ativar OnFire"  : Spanish ? "Destruye los coches\npara activar OnFire" : "Destroy the cars\nto trigger OnFire"  },
		{ Enums.eLocalizedInterfaceStrings.TutText_06b_DragFinger_DragYourFinger,		   Portugues ? "Arraste seu dedo"        : Spanish ? "Arrastre su dedo" : "Drag your finger"      },
		{ Enums.eLocalizedInterfaceStrings.TutText_06b_DragFinger_ToUseOnFire,			   Portugues ? "para usar o OnFire"      : Spanish ? "para utilizar OnFire" : "to use OnFire"     },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_07_Use3Missiles_Use3Missiles,		   Portugues ? "Use 3 mísseis"           : Spanish ? "Utiliza 3 mísiles"      : "Use 3 missiles"       },
		{ Enums.eLocalizedInterfaceStrings.TutText_07_Use3Missiles_ToGetThePowerUp,		   Portugues ? "para pegar o power-up"   : Spanish ? "para coger el power-up" : "to get the power-up"    },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_08_UseMag_UseA,					   	   Portugues ? "Use uma"				 : Spanish ? "Utiliza una"      : "Use a"                },
		{ Enums.eLocalizedInterfaceStrings.TutText_08_UseMag_MagneticBomb,			   	   Portugues ? "Bomba Magnética"         : Spanish ? "Bomba Magnética"   : "Magnetic Bomb"          },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_08b_DestroySlowed,				  	   Portugues ? "Agora destrua os\ncarros lentos" : Spanish ? "Ahora destruye los\ncoches lentos" : "Now destroy the\nslowed cars" },

		{ Enums.eLocalizedInterfaceStrings.TutText_09a_Touch2Different,				  	   Portugues ? "Multitoque: Toque com 2" : Spanish ? "Multitoque: Toca con 2" : "Multitouch: Touch with 2" },
		{ Enums.eLocalizedInterfaceStrings.TutText_09b_FingersSameTime,				  	   Portugues ? "dedos simultaneamente" : Spanish ? "dedos simultáneamente" : "fingers simultaneously" },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_10_MistakeResetOnFire_MistakesReset,    Portugues ? "Erros resetam a"         : Spanish ? "Errores reinicializan la"  : "Mistakes reset" },
		{ Enums.eLocalizedInterfaceStrings.TutText_10_MistakeResetOnFire_YourOnFire,	   Portugues ? "barra de OnFire"         : Spanish ? "barra de OnFire"           : "your OnFire bar" },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_11_DestroyCopter_DestroyCopter,		   Portugues ? "Destrua o helicóptero"   : Spanish ? "Destruye el helicóptero"   : "Destroy the helicopter" },
		{ Enums.eLocalizedInterfaceStrings.TutText_11_DestroyCopter_AndTheCar,			   Portugues ? "e o carro"               : Spanish ? "y el coche"                    : "and the car" },
	
		{ Enums.eLocalizedInterfaceStrings.TutText_12a_DestroyLauncher_Wait,			   Portugues ? "Espere..."               : Spanish ? "Espere…" : "Wait..." },
		{ Enums.eLocalizedInterfaceStrings.TutText_12b_DestroyLauncher_Attack,			   Portugues ? "...ataque!"              : Spanish ? "…¡Ataque!" : "...attack!" },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_13_Use3MissilesArmoredTank_Use3Missiles,  Portugues ? "Use 3 mísseis"                           : Spanish ? "Utiliza 3 mísiles"               : "Use 3 missiles" },
		{ Enums.eLocalizedInterfaceStrings.TutText_13_Use3MissilesArmoredTank_DestroyArmoredTank,  Portugues ? "para destruir o tanque blindado"   : Spanish ? "para destruir el tanque blindado" : "to destroy the armored tank" },
		
		{ Enums.eLocalizedInterfaceStrings.TutText_14_Use3MissilesBattleship_Use3Missiles,	   Portugues ? "Use 3 mísseis"                          : Spanish ? "Utiliza 3 mísiles"                  : "Use 3 missiles" },
		{ Enums.eLocalizedInterfaceStrings.TutText_14_Use3MissilesBattleship_DestroyBattleship,  Portugues ? "para destruir a nave blindada" : Spanish ? "para destruir la aeronave blindada " : "to destroy the battleship" },

		{ Enums.eLocalizedInterfaceStrings.TutText_15_DestroyFastCar,						   Portugues ? "Destrua o carro rápido" : Spanish ? "Destruye el coche veloz" : "Destroy the fast car" },

		{ Enums.eLocalizedInterfaceStrings.RogersDefaultSPeech,								   Portugues ? "Nossas defesas caíram, soldado! Terror venceu\na batalha! Mas não baixe a guarda, pois ainda\ntemos uma guerra a vencer!" : Spanish ? "¡Nuestras defensas se fueran, soldado! ¡Terror a\nganado la batalla! ¡Pero no bajen la guardia,\npuesto que tenemos una guerra para ganar!" : "Our defenses have fallen, soldier! Terror won\nthe battle! But don't lower your weapons yet, for\nwe still have a war to win!" },
		
		{ Enums.eLocalizedInterfaceStrings.Showcase_OnFire,									   Portugues ? "OnFire"					: Spanish ? "OnFire"			 : "OnFire"				  },
		{ Enums.eLocalizedInterfaceStrings.Showcase_PowerUps,								   Portugues ? "Power-Ups"				: Spanish ? "Power-Ups"			 : "Power-Ups"			  },
		{ Enums.eLocalizedInterfaceStrings.Showcase_MoreFunding,							   Portugues ? "Moedas Grátis"			: Spanish ? "Monedas Gratis"	 : "FREE Coins"			  },
		{ Enums.eLocalizedInterfaceStrings.Showcase_Shield,									   Portugues ? "Melhorias\nno Escudo"	: Spanish ? "Modernizaciones\ndel Escudo" : "Shield\nUpgrades" },
		{ Enums.eLocalizedInterfaceStrings.Showcase_Magnetic,								   Portugues ? "Bomba\nMagnética"		: Spanish ? "Bomba\nMagnética"	 : "Magnetic\nBomb"		  },
		{ Enums.eLocalizedInterfaceStrings.Showcase_Nuclear,								   Portugues ? "Bomba\nNuclear"			: Spanish ? "Bomba\nNuclear"	 : "Nuclear\nBomb"		  },

		{ Enums.eLocalizedInterfaceStrings.LevelUpNow,									       Portugues ? "Suba de nível JÁ!"		: Spanish ? "Subir nivel AHORA"	 : "Level Up NOW!"		  },

		{ Enums.eLocalizedInterfaceStrings.LikeRate,									       Portugues ? "Curtiu Tank Invaders? Avalie-o!" : Spanish ? "¿Te gusta Tank Invaders? ¡Calificalo!" : "Like Tank Invaders? Rate us!" },
		{ Enums.eLocalizedInterfaceStrings.RateUs,									         Portugues ? "Nos Avalie!"			: Spanish ? "¡De su nota!"		 : "Rate Us!"			  },
		{ Enums.eLocalizedInterfaceStrings.SeemToBeEnjoying,									   Portugues ? "Parece que você está curtindo Tank Invaders!" : Spanish ? "¡Usted parece estar gustando Tank Invaders!" : "You seem to be enjoying Tank Invaders!" },
		{ Enums.eLocalizedInterfaceStrings.WouldLikeToRate,									   Portugues ? "Gostaria de avaliá-lo e nos ajudar?" : Spanish ? "¿Le gustaría calificar el juego y ayudarnos?" : "Would you like to rate it and help us?" },
		{ Enums.eLocalizedInterfaceStrings.YesSure,											   Portugues ? "Sim, claro"				 : Spanish ? "Sí, claro" : "Yes, sure"  },
		{ Enums.eLocalizedInterfaceStrings.AskMeLater,										   Portugues ? "Pergunte mais tarde"	 : Spanish ? "Preguntarme más tarde" : "Ask me later"	},
		{ Enums.eLocalizedInterfaceStrings.DontAskAgain,									   Portugues ? "Não pergunte de novo"	 : Spanish ? "No volver a preguntar" : "Don't ask again" },

		{ Enums.eLocalizedInterfaceStrings.ToWar,										       Portugues ? "À Guerra!" : Spanish ? "¡A la Guerra!" : "To War!" },

		{ Enums.eLocalizedInterfaceStrings.RestockYourBombs,								   Portugues ? "Reabasteça suas bombas" : Spanish ? "Reponga sus bombas" : "Restock your bombs" },

		{ Enums.eLocalizedInterfaceStrings.SpecialMission,								       Portugues ? "Missão Especial" : Spanish ? "Misión Especial" : "Special Mission" },
		{ Enums.eLocalizedInterfaceStrings.NextFreeMission,								       Portugues ? "Próxima Missão Grátis" : Spanish ? "Próxima Misión Gratis" : "Next Free Mission" },
		{ Enums.eLocalizedInterfaceStrings.GenerateMission,								       Portugues ? "Gerar Missão" : Spanish ? "Generar Misión" : "Generate Mission" },
		{ Enums.eLocalizedInterfaceStrings.Respin,										       Portugues ? "Novo Giro" : Spanish ? "Girar Más" : "Respin" },
		{ Enums.eLocalizedInterfaceStrings.Free,											   Portugues ? "Grátis" : Spanish ? "Gratis" : "Free" },

		{ Enums.eLocalizedInterfaceStrings.Continue,										   Portugues ? "Continuar?" : Spanish ? "¿Continuar?" : "Continue?" },

		{ Enums.eLocalizedInterfaceStrings.CoinsAndDiamonds,								   Portugues ? "Moedas e Diamantes" : Spanish ? "Monedas y Diamantes" : "Coins and Diamonds" },

		{ Enums.eLocalizedInterfaceStrings.RestorePurchases,								   Portugues ? "Restaurar Compras" : Spanish ? "Restaurar Compras" : "Restore Purchases" },     

		{ Enums.eLocalizedInterfaceStrings.InterwaveRewardLabel,							   Portugues ? "Prêmio" : Spanish ? "Premio" : "Reward" },

		{ Enums.eLocalizedInterfaceStrings.Activated,										   Portugues ? "Ativado" : Spanish ? "Habilitado" : "Enabled" }
		
	};

	/// <summary>
	/// Notification texts with only two branches: Portuguese devices get Portuguese, and every
	/// other language, Spanish included, gets English, because Spanish is never tested here. As a
	/// nested static class, its fields are initialized as a separate type from Strings' own fields.
	/// </summary>
	public static class LocalNotification {

		public static readonly string ON_FIRE_NEXT_LEVEL = string.Empty;
		/// <summary>
		/// The Portuguese and English lines are written independently rather than word for word.
		/// With no third branch, any wording change has to be made in both literals to keep the two
		/// languages in step.
		/// </summary>
		public static readonly string ON_FIRE = Portugues ? "Ei, garoto, esta arma OnFire não vai detonar o Terror sozinha! Ela está chamando por você!" : "Hey, kid, this OnFire weapon ain't gonna rain fire upon Terror by itself! Get over here!";
		public static readonly string NUKE = Portugues ? "Já faz algum tempo que você detonou uma bomba nuclear na cabeça do Terror, soldado. Já está na hora de novo!" : "It's been some time since you last detonated a nuclear bomb over Terror's pawns, soldier. Time to get back!";
		/// <summary>
		/// THUNDERHAWK, DESTROYER and WARHEAD spell the boss names inline rather than reading
		/// SPAWNABLES_NAMES or BOSSES_NAMES. Renaming a boss in those tables does not reach these
		/// texts.
		/// </summary>
		public static readonly string THUNDERHAWK = Portugues ? "Precisamos de sua ajuda aqui, garoto! O Terror está atacando nossa base com o poderoso Thunderhawk!" : "We need your help here, boy! Terror is raiding our base with his mighty Thunderhawk!";
		public static readonly string DESTROYER = Portugues ? "Rápido, soldado! Os canhões do Destroyer estão mirados em nossas muralhas! A coisa vai ficar feia!" : "Hurry up, soldier! The Destroyer's cannons are aimed at our walls! Things are about to get ugly!";
		public static readonly string WARHEAD = Portugues ? "Soem o alarme! O maquinista insano está dirigindo o Warhead direto para nossa base! Precisamos de você, garoto!" : "Sound the alarm! The mad machinist is riding the Warhead towards our base! We need you here, kid!";
		public static readonly string SPECIAL_MISSION = Portugues ? "Uma nova missão especial acaba de lhe ser atribuída, soldado. É hora de detonar!" : "A new special mission has just been assigned to you, soldier. Time to get your hands dirty!";

		/// <summary>
		/// GENERIC_01 and GENERIC_02 embed no field references or names from the tables, so they
		/// stand alone.
		/// </summary>
		public static readonly string GENERIC_01 = Portugues ? "Estas máquinas de guerra são indestrutíveis! Recuar! Precisamos de seus mísseis aqui, garoto!" : "These war machines are unstoppable! Fall back! We need your missiles here, kid!";
		public static readonly string GENERIC_02 = Portugues ? "Está tudo explodindo aqui, soldado! Ajude-nos e eu prometo que, no final da batalha, vai ter bolo!" : "The cruel war is raging, soldier! Come and I promise there will be cake at the end of the battle!";

	}

	/// <summary>
	/// Three-way texts for the special-mission tutorial. The first two contain "\n" at a fixed
	/// point chosen separately for each language, so the line break moves with the wording.
	/// </summary>
	public static class SpecialMissionTutorial {
		
		public static readonly string TOUCH_TO_GENERATE = Portugues ? "Toque neste botão para gerar uma\nmissão especial aleatória" : Spanish ? "Toque este botón para generar\nuna misión especial aleatoria" : "Touch this button to generate\na random special mission";
		public static readonly string TOUCH_TO_REROLL = Portugues ? "Se quiser reconfigurar sua missão,\nuse estes botões..." : Spanish ? "Si desear reajustar su misión,\nutilice estos botones..." : "If you wanna reroll your mission\nconfigs, use these buttons...";
		/// <summary>
		/// Starts with "... " so that it reads as a continuation of TOUCH_TO_REROLL, whose text
		/// ends in "..."; rewording one of the pair should keep that join.
		/// </summary>
		public static readonly string TOUCH_START_MATCH = Portugues ? "... e então comece a partida!" : Spanish ? "... y después inicie el juego!" : "... then start the match!";

	}


    /// <summary>
    /// Bare power-up names keyed by box type, without the missile word. This table must stay above
    /// POWER_UP_NAMES, whose factory indexes it during initialization, and it is also read directly
    /// for the three upgrade titles in PurchasesTexts. Colossus keeps its name in Portuguese and
    /// English but becomes "Coloso" in Spanish.
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, string> POWER_UP_ISOLATED_NAMES = new System.Collections.Generic.Dictionary<System.Type, string>() {
		{ typeof(ColossusAimBox), Portugues ? "Colossus" : Spanish ? "Coloso" : "Colossus" },
		{ typeof(MultipleBombsBox), Portugues ? "Enxame" : Spanish ? "Multitud" : "Swarming" },
		{ typeof(QuicksilverBombsBox), Portugues ? "Relâmpago" : Spanish ? "Relámpago" : "Quicksilver" }
	}; // POWER_UP_ISOLATED_NAMES

    /// <summary>
    /// Built by CreatePowerUpNames when this initializer runs, at which point
    /// POWER_UP_ISOLATED_NAMES above is already filled. TUTORIAL_NAMES, UNLOCKABLES_NAMES and
    /// MISSION_DESCRIPTIONS index this table later, so it must stay above them.
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, string> POWER_UP_NAMES = CreatePowerUpNames();

	/// <summary>
	/// Fills a new table with one entry for each type yielded by
	/// Util.GetSubclasses&lt;PowerUpBox&gt;(true), reading each type's bare name from
	/// POWER_UP_ISOLATED_NAMES. That indexer throws KeyNotFoundException for any yielded type
	/// without an entry there, which aborts the whole Strings initialization. The entries are
	/// assigned through names[...] instead of Add, so a type yielded twice just overwrites its own
	/// entry.
	/// </summary>
	private static System.Collections.Generic.Dictionary<System.Type, string> CreatePowerUpNames() {
		System.Collections.Generic.Dictionary<System.Type, string> names = new System.Collections.Generic.Dictionary<System.Type, string>();
		// Word order differs by language: Portuguese and Spanish put the missile word first,
		// English puts it last. For MultipleBombsBox this gives "Mísseis Enxame", "Mísiles
		// Multitud" or "Swarming Missiles"; ColossusAimBox in English gives "Colossus Missiles".
		IEnumerableExtensions.ForEach<System.Type>(Util.GetSubclasses<PowerUpBox>(true), (powerUpType) => { names[powerUpType] = Portugues ? "Mísseis " + POWER_UP_ISOLATED_NAMES[powerUpType] : Spanish ? "Mísiles " + POWER_UP_ISOLATED_NAMES[powerUpType] : POWER_UP_ISOLATED_NAMES[powerUpType] + " Missiles"; });
		// Returns the filled table, which holds exactly the types yielded above. A type present
		// only in POWER_UP_ISOLATED_NAMES gets no entry here, and looking it up in this table, as
		// TUTORIAL_NAMES does, would throw KeyNotFoundException.
		return names;
	}

	/// <summary>
	/// Maps each boss type to the name of its character, not to the vehicle's own name: Thunderhawk
	/// gives TERROR_NAME, MiniBoss gives FANATIC_NAME and Warhead gives MACHINIST_NAME. The vehicle
	/// names live in SPAWNABLES_NAMES, where MiniBoss is the Destroyer.
	/// </summary>
	public static System.Collections.Generic.Dictionary<System.Type, string> BOSSES_NAMES = new System.Collections.Generic.Dictionary<System.Type, string>() {
		{ typeof(Thunderhawk), TERROR_NAME              },
		{ typeof(MiniBoss   ), FANATIC_NAME             },
		{ typeof(Warhead    ), MACHINIST_NAME           }
	};

    /// <summary>
    /// Twenty rank titles at indexes 0 to 19; reading any other index throws
    /// IndexOutOfRangeException. Position is the only key, so inserting or removing a title shifts
    /// every later one. From index 15 onward the languages use different titles rather than
    /// translations; index 15, for instance, is "Míssil Vivo", "Maestro de Bombas" and "Bombs
    /// Master".
    /// </summary>
    public static readonly string[] PATENT_NAMES = new string[] {

		Portugues ? "Recruta"    : Spanish ? "Recluta"     : "Private",
		Portugues ? "Soldado"    : Spanish ? "Soldado"     : "Soldier",
		Portugues ? "Cadete"     : Spanish ? "Cadete"      : "Cadet",
		Portugues ? "Cabo"       : Spanish ? "Cabo"        : "Corporal",
		Portugues ? "Oficial"    : Spanish ? "Oficial"     : "Officer",
		Portugues ? "Sargento"   : Spanish ? "Sargento"    : "Sergeant",
		Portugues ? "Tenente"    : Spanish ? "Teniente"    : "Lieutenant",
		Portugues ? "Capitão"    : Spanish ? "Capitán"     : "Captain",
		Portugues ? "Comandante" : Spanish ? "Comandante"  : "Commandant",
		Portugues ? "Major"      : Spanish ? "Mayor"       : "Major",
		Portugues ? "Coronel"    : Spanish ? "Coronel"     : "Colonel",
		Portugues ? "Brigadeiro" : Spanish ? "Brigadier"   : "Brigadier",
		Portugues ? "General"    : Spanish ? "General"     : "General",
		Portugues ? "Marechal"   : Spanish ? "Mariscal"    : "Marshal",
		Portugues ? "Herói"      : Spanish ? "Héroe"       : "War Hero",
		Portugues ? "Míssil Vivo": Spanish ? "Maestro de Bombas" : "Bombs Master",
		Portugues ? "Homem Dinamite": Spanish ? "Hombre Dinamita" : "Dynamite Man",
		Portugues ? "Bomba Humana": Spanish ? "Ejército de un Hombre" : "One Man Army",
		Portugues ? "Lenda Bélica": Spanish ? "Leyenda Bélica" : "Bombing Legend",
		Portugues ? "Deus Explosivo": Spanish ? "Dios de Bombardeo" : "Bombing God"
		
	};

	/// <summary>
	/// Title and description pairs for pop-up dialogs, using the same three-way choice. Texts that
	/// show amounts embed their numbers when this nested class initializes, using the Constantes
	/// values read at that moment.
	/// </summary>
	public static class PopUpTexts {
		
		public static readonly string WATCH_VIDEO_EARN_FREE_COINS_TITLE = Portugues ? "Moedas Grátis" : Spanish ? "Monedas Gratis" : "Free Coins";
		/// <summary>
		/// Joins the literal 50 and Constantes.CoinPackValues.Video_SecondPart into the sentence;
		/// string concatenation turns both into text. With a hypothetical Video_SecondPart of 200,
		/// the English text reads "Would you like to watch a video to earn 50 diamonds and 200
		/// coins for free?". The 50 is written separately in each branch and is not read from
		/// Constantes.
		/// </summary>
		public static readonly string WATCH_VIDEO_EARN_FREE_COINS_DESC = Portugues ?	 "Gostaria de assistir a um vídeo para ganhar " + 50 +
																											 " diamantes e " + Constantes.CoinPackValues.Video_SecondPart +
																											 " moedas grátis?" :
																				   Spanish ? "¿Te gustaría ver un video para ganar " + 50 +
																								 " diamantes y " + Constantes.CoinPackValues.Video_SecondPart +
																								 " monedas gratis?" :
																							 "Would you like to watch a video to earn " + 50 +
																							     " diamonds and " + Constantes.CoinPackValues.Video_SecondPart + 
																							     " coins for free?";

		/// <summary>
		/// WATCH_ANOTHER_VIDEO_TITLE repeats the texts of WATCH_VIDEO_EARN_FREE_COINS_TITLE as
		/// separate literals, so the two titles can drift apart if only one is edited.
		/// </summary>
		public static readonly string WATCH_ANOTHER_VIDEO_TITLE = Portugues ? "Moedas Grátis" : Spanish ? "Monedas Gratis" : "Free Coins";
		/// <summary>
		/// Built the same way as WATCH_VIDEO_EARN_FREE_COINS_DESC, from the same literal 50 and the
		/// same Video_SecondPart, so both dialogs announce identical amounts. Changing the diamond
		/// amount means editing all six literals across the two descriptions.
		/// </summary>
		public static readonly string WATCH_ANOTHER_VIDEO_DESC = Portugues ?	 "Assistir a mais um e ganhar mais " + 50 +
																						   " diamantes e " + Constantes.CoinPackValues.Video_SecondPart +
																						   " moedas?" :
																				 Spanish ? "¿Ver otro video para ganar más " + 50 +
																								   " diamantes y " + Constantes.CoinPackValues.Video_SecondPart +
																								   " monedas?" :
																						   "Watch another one to earn another " + 50 + 
																						       " diamonds and " + Constantes.CoinPackValues.Video_SecondPart + 
																							   " coins?";

		/// <summary>
		/// QUIT_GAME, RETURN_MAIN_MENU and RESTART_GAME each pair a title with a yes/no question.
		/// The last two state that current progress will be lost.
		/// </summary>
		public static readonly string QUIT_GAME_TITLE = Portugues ? "Sair do jogo" : Spanish ? "Salir del Juego" : "Quit the game";
		public static readonly string QUIT_GAME_DESC = Portugues ? "Tem certeza que deseja sair do jogo?" : Spanish ? "¿Estás seguro que deseas salir del juego?" : "Are you sure you want to quit the game?";

		/// <summary>
		/// NO_VIDEOS_AVAILABLE and LOADING_VIDEO below are plain status pairs with no embedded
		/// values.
		/// </summary>
		public static readonly string NO_VIDEOS_AVAILABLE_TITLE = Portugues ? "Vídeos indisponíveis" : Spanish ? "Videos indisponibles" : "No videos available";
		public static readonly string NO_VIDEOS_AVAILABLE_DESC = Portugues ? "Não há mais vídeos disponíveis no momento. Por favor, tente mais tarde." : Spanish ? "No hay más videos disponibles en el momento. Por favor, intente luego." : "There are no more videos available at this time. Please, try again later.";

		public static readonly string LOADING_VIDEO_TITLE = Portugues ? "Carregando vídeo" : Spanish ? "Cargando video" : "Loading video";
		public static readonly string LOADING_VIDEO_DESC = Portugues ? "Carregando vídeo, aguarde..." : Spanish ? "Cargando video, por favor aguarde..." : "Loading video, please wait...";

		/// <summary>
		/// INSUF_COINS and INSUF_DIAMONDS end with a question offering to get more.
		/// SKIP_MISSION_DENIED_TEXT below states the shortage without asking anything.
		/// </summary>
		public static readonly string INSUF_COINS_TITLE = Portugues ? "Moedas insuficientes" : Spanish ? "Monedas insuficientes" : "Insufficient coins";
		public static readonly string INSUF_COINS_DESC = Portugues ? "Você não tem moedas suficientes. Gostaria de obter algumas?" : Spanish ? "Tú no tienes monedas suficientes. ¿Te gustaría obtener algunas?" : "You don't have enough coins. Would you like to get some?";

		public static readonly string INSUF_DIAMONDS_TITLE = Portugues ? "Diamantes insuficientes" : Spanish ? "Diamantes insuficientes" : "Insufficient diamonds";
		public static readonly string INSUF_DIAMONDS_DESC = Portugues ? "Você não tem diamantes suficientes. Gostaria de obter alguns?" : Spanish ? "Tú no tienes diamantes suficientes. ¿Te gustaría obtener algunos?" : "You don't have enough diamonds. Would you like to get some?";

		public static readonly string SKIP_MISSION_TITLE = Portugues ? "Pular Missão" : Spanish ? "Omitir Misión" : "Skip Mission";
		/// <summary>
		/// Keeps a literal "+" in the position of the coin amount in every language. Nothing in
		/// this class replaces that character.
		/// </summary>
		public static readonly string SKIP_MISSION_TEXT = Portugues ? "Deseja pagar + moedas para pular esta missão?" : Spanish ? "¿Estás cierto que quieres pagar + monedas para omitir esta misión?" : "Are you sure you want to pay + coins to skip this mission?";
		public static readonly string SKIP_MISSION_DENIED_TEXT = Portugues ? "Você não tem moedas suficientes para pular esta missão." : Spanish ? "Tú no tienes monedas suficientes para omitir esta misión." : "You don't have enough money to skip this mission.";

		public static readonly string RETURN_MAIN_MENU_TITLE = Portugues ? "Voltar para o Menu" : Spanish ? "Retorna al Menú" : "Return to Main Menu";
		public static readonly string RETURN_MAIN_MENU_TEXT = Portugues ? "Voltar para o menu e perder o progresso atual?" : Spanish ? "¿Retornar para el menú principal y perder el progreso actual?" : "Return to the main menu and lose current progress?";

		public static readonly string RESTART_GAME_TITLE = Portugues ? "Reiniciar Partida" : Spanish ? "Recomenzar Partido" : "Restart Match";
		public static readonly string RESTART_GAME_TEXT = Portugues ? "Reiniciar a partida e perder o progresso atual?" : Spanish ? "¿Recomenzar el partido y perder el progreso actual?" : "Restart match and lose current progress?";

		/// <summary>
		/// GAMECENTER_LOGIN_TITLE is "Gamecenter" in Portuguese and Spanish but "Gamecenter Login"
		/// in English. GAMECENTER_NO_CONNECTION_TITLE is "Gamecenter" in all three.
		/// </summary>
		public static readonly string GAMECENTER_LOGIN_TITLE = Portugues ? "Gamecenter" : Spanish ? "Gamecenter" : "Gamecenter Login";
		public static readonly string GAMECENTER_LOGGING_IN_TEXT = Portugues ? "Conectando-se ao Gamecenter, aguarde..." : Spanish ? "Conectando a Gamecenter, por favor aguarde..." : "Logging in to Gamecenter, please wait...";
		public static readonly string GAMECENTER_LOGIN_FAILED_TEXT = Portugues ? "Erro na conexão com o Gamecenter." : Spanish ? "Error en la conexión con Gamecenter." : "Gamecenter login failed.";
		public static readonly string GAMECENTER_LOGIN_SUCCESS_TEXT = Portugues ? "Conectado ao Gamecenter com sucesso!" : Spanish ? "¡Conectado a Gamecenter con suceso!" : "Successfully logged in to Gamecenter!";
		public static readonly string GAMECENTER_NO_CONNECTION_TITLE = Portugues ? "Gamecenter" : Spanish ? "Gamecenter" : "Gamecenter";
		public static readonly string GAMECENTER_NO_CONNECTION_TEXT = Portugues ? "Você deve estar conectado à internet para acessar o Gamecenter." : Spanish ? "Tú tienes que tener acceso al internet para utilizar el Gamecenter." : "You must have an internet connection to access Gamecenter features.";

		/// <summary>
		/// PURCHASES_NON_INITIALIZED_ERROR describes failing to reach the purchases server.
		/// PURCHASES_NO_CONNECTION_ERROR below describes having no internet connection at all.
		/// </summary>
		public static readonly string PURCHASES_NON_INITIALIZED_ERROR_TITLE = Portugues ? "Erro na conexão" : Spanish ? "Error de conexión" : "Connection error";
		public static readonly string PURCHASES_NON_INITIALIZED_ERROR_DESC = Portugues ? "Erro na conexão com o servidor. Por favor, tente mais tarde." : Spanish ? "Error en la conexión con el servidor.  Por favor intente más tarde." : "Could not connect to the purchases server. Please, try again later.";

		public static readonly string PURCHASES_NO_CONNECTION_ERROR_TITLE = Portugues ? "Erro: sem conexão" : Spanish ? "Error: sin conexión" : "Error: no connection";
		public static readonly string PURCHASES_NO_CONNECTION_ERROR_DESC = Portugues ? "Você deve estar conectado à internet para fazer uma compra." : Spanish ? "Tienes que estar conectado al internet para hacer compras." : "You must have an internet connection to be able to make a purchase.";

		public static readonly string PURCHASES_RESTORING_TITLE = Portugues ? "Restaurando" : Spanish ? "Restaurando" : "Restoring";
		public static readonly string PURCHASES_RESTORING_DESC = Portugues ? "Restaurando compras. Aguarde..." : Spanish ? "Restaurando compras, por favor aguarde..." : "Restoring purchases. Please wait...";

		/// <summary>
		/// One title covers both restoration outcomes; the body is either
		/// PURCHASES_RESTORATION_FINISHED_DESC_SUCCESS or PURCHASES_RESTORATION_FINISHED_DESC_FAIL.
		/// </summary>
		public static readonly string PURCHASES_RESTORATION_FINISHED_TITLE = Portugues ? "Restauração concluída" : Spanish ? "Restauración concluida" : "Restoration finished";
		public static readonly string PURCHASES_RESTORATION_FINISHED_DESC_SUCCESS = Portugues ? "Compras restauradas com sucesso!" : Spanish ? "¡Compras restauradas con suceso!" : "Purchases successfully restored!";
		public static readonly string PURCHASES_RESTORATION_FINISHED_DESC_FAIL = Portugues ? "Erro ao tentar restaurar compras." : Spanish ? "Error en la restauración de compras." : "Purchases restoration failed.";

		public static readonly string PURCHASES_PURCHASING_TITLE = Portugues ? "Conectando-se" : Spanish ? "Conectando..." : "Connecting";
		public static readonly string PURCHASES_PURCHASING_DESC = Portugues ? "Aguarde..." : Spanish ? "Espere..." : "Please wait...";

		/// <summary>
		/// PURCHASES_PURCHASE_FINISHED_TITLE is shared by the fail, cancel and success descriptions
		/// that follow.
		/// </summary>
		public static readonly string PURCHASES_PURCHASE_FINISHED_TITLE = Portugues ? "Compra concluída" : Spanish ? "Compra finalizada" : "Purchase finished";
		public static readonly string PURCHASES_PURCHASE_FINISHED_DESC_FAIL = Portugues ? "Compra falhou." : Spanish ? "Error en la compra." : "Purchase failed.";
		public static readonly string PURCHASES_PURCHASE_FINISHED_DESC_CANCEL = Portugues ? "Compra cancelada." : Spanish ? "Compra cancelada." : "Purchase cancelled.";
		public static readonly string PURCHASES_PURCHASE_FINISHED_DESC_SUCCESS = Portugues ? "Compra efetuada com sucesso!" : Spanish ? "¡Compra concluida con suceso!" : "Purchase successfully completed!";

	}

	/// <summary>
	/// Contains only the CategoryNames nested class, reached as
	/// Strings.SpinnableTexts.CategoryNames.MODE and so on.
	/// </summary>
	public static class SpinnableTexts {

		/// <summary>
		/// Four category labels. MISSION reads "Objective"/"Objetivo" rather than a word for
		/// mission. REWARD has the same texts as InterfaceStrings' InterwaveRewardLabel, but as
		/// separate literals.
		/// </summary>
		public static class CategoryNames {

			public static readonly string MODE = Portugues ? "Modo" : Spanish ? "Modo" : "Mode";
			public static readonly string SCENARIO = Portugues ? "Cenário" : Spanish ? "Paisaje" : "Scenario";
			public static readonly string MISSION = Portugues ? "Objetivo" : Spanish ? "Objetivo" : "Objective";
			public static readonly string REWARD = Portugues ? "Prêmio" : Spanish ? "Premio" : "Reward";

		} //Category Names

	}

	/// <summary>
	/// Progress labels whose names parallel the five mission names in SpinnablesNames.Missions
	/// (VEHICLE_MAYHEM, LAST_STAND, RULING_THE_WAVES, TWO_BIRDS, ETERNAL_ONFIRE).
	/// </summary>
	public static class SpinningMissionsTexts {

		public static readonly string VEHICLE_MAYHEM_PROGRESS = Portugues ? "Veículos Destruídos" : Spanish ? "Vehículos Destruidos" : "Vehicles Destroyed";
		/// <summary>
		/// LAST_STAND_PROGRESS labels a survival time; the other labels here name counts of
		/// destroyed vehicles, defeated bosses, double hits or triggered OnFires.
		/// </summary>
		public static readonly string LAST_STAND_PROGRESS = Portugues ? "Tempo de Sobrevivência" : Spanish ? "Tiempo de Supervivencia" : "Survival Time";
		public static readonly string RULING_THE_WAVES_PROGRESS = Portugues ? "Chefes Derrotados" : Spanish ? "Jefes Derrotados" : "Defeated Bosses";
		/// <summary>
		/// Copies DOUBLE_HIT_PLURAL from the outer class. Reading an outer static field forces
		/// Strings to finish its initializers first, so the copied text is already localized.
		/// </summary>
		public static readonly string TWO_BIRDS_PROGRESS = DOUBLE_HIT_PLURAL;
		public static readonly string ETERNAL_ONFIRE_PROGRESS = Portugues ? "OnFires Ativados" : Spanish ? "OnFires Activados" : "Triggered OnFires";

	}

	/// <summary>
	/// Display names grouped into four nested classes, Modes, Scenarios, Missions and Rewards,
	/// which parallel the four CategoryNames labels.
	/// </summary>
	public static class SpinnablesNames {

		/// <summary>
		/// Seven mode names. IMMORTAL_DESTROYER and IMMORTAL_THUNDERHAWK keep "Destroyer" and
		/// "Thunderhawk" untranslated in every language. SPAWNABLES_NAMES, by contrast, translates
		/// the MiniBoss name to "Destruidor"/"Destructor".
		/// </summary>
		public static class Modes {

			public static readonly string BOSS_RUSH =         Portugues ? "Invasão de Chefes" : Spanish ? "Invasión de Jefes" : "Boss Rush";
			public static readonly string INFINITE_ONFIRE =   Portugues ? "OnFire Infinito" : Spanish ? "OnFire Infinito" : "Infinite OnFire";
			public static readonly string NO_BOSS = 		  Portugues ? "Sem Chefes" : Spanish ? "Sin Jefes" : "No Boss";
			public static readonly string HEAVY_ARTILLERY =   Portugues ? "Artilharia Pesada" : Spanish ? "Artillería Pesada" : "Heavy Artillery";
			public static readonly string LIGHTNING_ASSAULT = Portugues ? "Ataque Relâmpago" : Spanish ? "Ataque Relámpago" : "Lightning Assault";
			public static readonly string IMMORTAL_DESTROYER =   Portugues ? "Destroyer Imortal" : Spanish ? "Destroyer Inmortal" : "Immortal Destroyer";
			public static readonly string IMMORTAL_THUNDERHAWK = Portugues ? "Thunderhawk Imortal" : Spanish ? "Thunderhawk Inmortal" : "Immortal Thunderhawk";

		}

		/// <summary>
		/// Three scenario names, each written independently per language, such as LAVA as "Recife
		/// de Lava", "Arrecife de Lava" or "Lava Reef".
		/// </summary>
		public static class Scenarios {

			public static readonly string DESERT_STRIKE = Portugues ? "Ataque no Deserto" : Spanish ? "Ataque en el Desierto" : "Desert Strike";
			public static readonly string SNOWY_PLAINS =  Portugues ? "Planícies Congeladas" : Spanish ? "Llanuras nevadas" : "Snowy Plains";
			public static readonly string LAVA =          Portugues ? "Recife de Lava" : Spanish ? "Arrecife de Lava" : "Lava Reef";

		}
		
		/// <summary>
		/// Mission titles are localized by sense rather than literally; TWO_BIRDS, for example,
		/// uses "2 Coelhos 1 Cajadada" in Portuguese and "2 Pájaros 1 Tiro" in Spanish.
		/// </summary>
		public static class Missions {

			public static readonly string VEHICLE_MAYHEM =  Portugues ? "Destruidor de Veículos" : Spanish ? "Destructor de Vehículos" : "Vehicle Mayhem";
			/// <summary>
			/// RULING_THE_WAVES displays as "Firing the Bosses", "Despedindo os Chefes" or
			/// "Despidiendo a los Jefes". Its progress label is RULING_THE_WAVES_PROGRESS.
			/// </summary>
			public static readonly string RULING_THE_WAVES = Portugues ? "Despedindo os Chefes" : Spanish ? "Despidiendo a los Jefes" : "Firing the Bosses";
			public static readonly string LAST_STAND =      Portugues ? "Lutando até o Fim" : Spanish ? "La Última Resistencia" : "Last Stand";
			public static readonly string TWO_BIRDS =       Portugues ? "2 Coelhos 1 Cajadada" : Spanish ? "2 Pájaros 1 Tiro" : "Two Birds One Stone";
			public static readonly string ETERNAL_ONFIRE =  Portugues ? "Ativando OnFire" : Spanish ? "Activando OnFire" : "Triggering OnFire";

		}

		/// <summary>
		/// Four reward names. EXPLOSIVE_GIFTS and MAGNETIC_GIFTS match the plurals of the matching
		/// CONSUMABLES_NAMES entries but are separate literals, so renaming a bomb there does not
		/// change them.
		/// </summary>
		public static class Rewards {

			public static readonly string DIAMONDS_ARE_FOREVER = Portugues ? "Diamantes" : Spanish ? "Diamantes" : "Diamonds";
			public static readonly string GOLD_RUSH =            Portugues ? "Moedas de Ouro" : Spanish ? "Monedas de Oro" : "Gold Coins";
			public static readonly string EXPLOSIVE_GIFTS =      Portugues ? "Bombas Nucleares" : Spanish ? "Bombas Nucleares" : "Nuclear Bombs";
			public static readonly string MAGNETIC_GIFTS =       Portugues ? "Bombas Magnéticas" : Spanish ? "Bombas Magnéticas" : "Magnetic Bombs";

		}

	}

	/// <summary>
	/// Singular bomb names keyed by consumable type. The collection initializer calls Add, so
	/// listing a type twice throws ArgumentException during initialization. TUTORIAL_NAMES and
	/// UNLOCKABLES_NAMES read the NuclearBomb and MagneticBomb entries; MoraleBomb is not read by
	/// any other table here.
	/// </summary>
	public static System.Collections.Generic.Dictionary<System.Type, string> CONSUMABLES_NAMES = new System.Collections.Generic.Dictionary<System.Type, string>() {

		{ typeof(NuclearBomb     ), Portugues ? "Bomba Nuclear" : Spanish ? "Bomba Nuclear"           : "Nuclear Bomb"           },
		{ typeof(MagneticBomb    ), Portugues ? "Bomba Magnética" : Spanish ? "Bomba Magnética"       : "Magnetic Bomb"          },
		{ typeof(MoraleBomb      ), Portugues ? "Bomba Moral" : Spanish ? "Bomba Moral"               : "Morale Bomb"            }

	}; //CONSUMABLES_NAMES

	/// <summary>
	/// Singular names for twelve spawnable types, the three bosses included. It must precede
	/// TUTORIAL_NAMES, UNLOCKABLES_NAMES and MISSION_DESCRIPTIONS, which all index it; indexing
	/// with an unlisted type throws KeyNotFoundException. MiniBoss is named "Destroyer" here, while
	/// BOSSES_NAMES maps it to the Fanatic.
	/// </summary>
	public static System.Collections.Generic.Dictionary<System.Type, string> SPAWNABLES_NAMES = new System.Collections.Generic.Dictionary<System.Type, string>() {
		
		{ typeof(Car             ), Portugues ? "Carro de Combate" : Spanish ? "Coche de Combate"    : "Assault Car"            },
		{ typeof(Tank            ), Portugues ? "Tanque de Batalha" : Spanish ? "Tanque de Batalla"   : "Battle Tank"            },
		{ typeof(AlliedTruck     ), Portugues ? "Veículo Aliado" : Spanish ? "Vehículo Aliado"        : "Allied Vehicle"         },
		{ typeof(FastCar         ), Portugues ? "Carro Rápido" : Spanish ? "Coche Veloz"              : "Fast Car"               },
		{ typeof(SmallPlane      ), Portugues ? "Terrorcóptero" : Spanish ? "Terrorcóptero"           : "Terrorcopter"           },
		{ typeof(MissileLauncher ), Portugues ? "Lança Mísseis" : Spanish ? "Lanza Mísiles"           : "Missile Launcher"       },
		{ typeof(ArmoredTank     ), Portugues ? "Tanque Blindado" : Spanish ? "Tanque Blindado"       : "Armored Tank"           },
		{ typeof(BigPlane        ), Portugues ? "Nave Blindada" : Spanish ? "Aeronave Blindada"       : "Armored Battleship"     },
		{ typeof(GoldBox         ), Portugues ? "Caixa de Power-Up" : Spanish ? "Caja de Power-Up"    : "Power-Up Box"           },
		
		{ typeof(MiniBoss        ), Portugues ? "Destruidor" : Spanish ? "Destructor"                 : "Destroyer"              },
		{ typeof(Warhead         ), Portugues ? "Warhead" : Spanish ? "Warhead"                       : "Warhead"                },
		{ typeof(Thunderhawk     ), Portugues ? "Thunderhawk" : Spanish ? "Thunderhawk"               : "Thunderhawk"            }

	}; //SPAWNABLES_NAMES

    /// <summary>
    /// Plural counterpart with the same twelve keys. Adding a type here or to SPAWNABLES_NAMES
    /// should keep both key sets identical. MISSION_DESCRIPTIONS reads the plurals for AlliedTruck,
    /// Car, Tank, SmallPlane, MissileLauncher, FastCar, ArmoredTank and BigPlane. The Portuguese
    /// and Spanish MissileLauncher plurals equal their singular forms.
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, string> SPAWNABLES_NAMES_PLURAL = new System.Collections.Generic.Dictionary<System.Type, string>() {

		{ typeof(Car             ), Portugues ? "Carros de Combate" : Spanish ? "Coches de Combate"   : "Assault Cars"           },
		{ typeof(Tank            ), Portugues ? "Tanques de Batalha" : Spanish ? "Tanques de Batalla"  : "Battle Tanks"           },
		{ typeof(AlliedTruck     ), Portugues ? "Veículos Aliados" : Spanish ? "Vehículos Aliados"    : "Allied Vehicles"        },
		{ typeof(FastCar         ), Portugues ? "Carros Rápidos" : Spanish ? "Coches Veloces"         : "Fast Cars"              },
		{ typeof(SmallPlane      ), Portugues ? "Terrorcópteros" : Spanish ? "Terrorcópteros"         : "Terrorcopters"          },
		{ typeof(MissileLauncher ), Portugues ? "Lança Mísseis" : Spanish ? "Lanza Mísiles"           : "Missile Launchers"      },
		{ typeof(ArmoredTank     ), Portugues ? "Tanques Blindados" : Spanish ? "Tanques Blindados"   : "Armored Tanks"          },
		{ typeof(BigPlane        ), Portugues ? "Naves Blindadas" : Spanish ? "Aeronaves Blindadas"   : "Armored Battleships"    },
		{ typeof(GoldBox         ), Portugues ? "Caixas de Power-Up" : Spanish ? "Cajas de Power-Up"  : "Power-Up Boxes"          },

		{ typeof(MiniBoss        ), Portugues ? "Destruidores" : Spanish ? "Destructors"              : "Destroyers"             },
		{ typeof(Warhead         ), Portugues ? "Warheads" : Spanish ? "Warheads"                     : "Warheads"               },
		{ typeof(Thunderhawk     ), Portugues ? "Thunderhawks" : Spanish ? "Thunderhawks"             : "Thunderhawks"           }

	}; //SPAWNABLES_NAMES_PLURAL

	/// <summary>
	/// Names for each tutorial image, each resolved from earlier tables or fields, so every source
	/// must be declared above this table. The boss entries differ by language: English prefixes the
	/// owner's name, so FANATIC_NAME + "'s " + "Destroyer" gives "Fanatic's Destroyer". Portuguese
	/// and Spanish use the bare vehicle name, "Destruidor" or "Destructor". None maps to "None" in
	/// all three languages.
	/// </summary>
	public static System.Collections.Generic.Dictionary<Enums.eTutorialImages, string> TUTORIAL_NAMES = new System.Collections.Generic.Dictionary<Enums.eTutorialImages, string>() {

		{ Enums.eTutorialImages.Ally            , SPAWNABLES_NAMES[typeof( AlliedTruck     )]        },
		{ Enums.eTutorialImages.ArmoredPlane    , SPAWNABLES_NAMES[typeof( BigPlane        )]        },
		{ Enums.eTutorialImages.ArmoredTank     , SPAWNABLES_NAMES[typeof( ArmoredTank     )]        },
		{ Enums.eTutorialImages.Car             , SPAWNABLES_NAMES[typeof( Car             )]        },
		{ Enums.eTutorialImages.Colossus        , POWER_UP_NAMES[typeof( ColossusAimBox    )]        },
		{ Enums.eTutorialImages.Destroyer       , Portugues ? SPAWNABLES_NAMES[typeof( MiniBoss        )] :
                                                  Spanish ? SPAWNABLES_NAMES[typeof( MiniBoss        )] : 
												  FANATIC_NAME + "'s " + SPAWNABLES_NAMES[typeof( MiniBoss        )]      },
		{ Enums.eTutorialImages.FastCar         , SPAWNABLES_NAMES[typeof( FastCar         )]        },
		{ Enums.eTutorialImages.Helicopter      , SPAWNABLES_NAMES[typeof( SmallPlane      )]        },
		{ Enums.eTutorialImages.Life            , LIFE_BAR_NAME                                      },
		{ Enums.eTutorialImages.Magnetic        , CONSUMABLES_NAMES[typeof( MagneticBomb   )]        },
		{ Enums.eTutorialImages.MissileLauncher , SPAWNABLES_NAMES[typeof( MissileLauncher )]        },
		{ Enums.eTutorialImages.MultBomb        , Portugues ? "Multi-Toque" : Spanish ? "Multi-Toque" : "Multi-Touch" },
		{ Enums.eTutorialImages.Multiple        , POWER_UP_NAMES[typeof( MultipleBombsBox  )]        },
		{ Enums.eTutorialImages.None            , Portugues ? "None" : Spanish ? "None" : "None"     },
		{ Enums.eTutorialImages.Nuclear         , CONSUMABLES_NAMES[typeof( NuclearBomb    )]        },
		{ Enums.eTutorialImages.OnFire          , ONFIRE_MODE_NAME                                   },
		{ Enums.eTutorialImages.Quicksilver     , POWER_UP_NAMES[typeof( QuicksilverBombsBox )]      },
		{ Enums.eTutorialImages.Shield          , SHIELD_NAME                                        },
		{ Enums.eTutorialImages.Tank            , SPAWNABLES_NAMES[typeof( Tank            )]        },
		{ Enums.eTutorialImages.Thunderhawk     , Portugues ? SPAWNABLES_NAMES[typeof( Thunderhawk     )] :
                                                  Spanish ? SPAWNABLES_NAMES[typeof( Thunderhawk     )] : 
												  TERROR_NAME + "'s " + SPAWNABLES_NAMES[typeof( Thunderhawk     )]    },
		{ Enums.eTutorialImages.Warhead         , Portugues ? SPAWNABLES_NAMES[typeof( Warhead         )] : 
                                                  Spanish ? SPAWNABLES_NAMES[typeof( Warhead         )] : 
												  MACHINIST_NAME + "'s " + SPAWNABLES_NAMES[typeof( Warhead         )]    }
												  
	}; //TUTORIAL_NAMES

    /// <summary>
    /// Six character names. Fanatic, Machinist and Terror reuse the private name fields, and the
    /// others are inline literals. MISSION_DESCRIPTIONS reads the Rogers entry, which is "General
    /// Rogers" in every language.
    /// </summary>
    public static System.Collections.Generic.Dictionary<Enums.eCharacters, string> CHARACTERS_NAMES = new System.Collections.Generic.Dictionary<Enums.eCharacters, string>() {
		
		{ Enums.eCharacters.Fanatic   , FANATIC_NAME                                    },
		{ Enums.eCharacters.Henchman  , Portugues ? "Capacho" : Spanish ? "Secuaz" : "Henchman"    },
		{ Enums.eCharacters.Machinist , MACHINIST_NAME                                  },
		{ Enums.eCharacters.Miranda   , Portugues ? "Tenente Miranda" : Spanish ? "Teniente Miranda" : "Lieutenant Miranda"   },
		{ Enums.eCharacters.Rogers    , Portugues ? "General Rogers" : Spanish ? "General Rogers" : "General Rogers"     },
		{ Enums.eCharacters.Terror    , TERROR_NAME                                     }

	}; //CHARACTERS_NAMES

    /// <summary>
    /// Names for sixteen unlockable types. All but Unlockable_PowerUp and Unlockable_SpecialMission
    /// are taken by reference from SPAWNABLES_NAMES, CONSUMABLES_NAMES, POWER_UP_NAMES or the
    /// private name fields. The power-up unlockables therefore show the full missile form, for
    /// example "Quicksilver Missiles" rather than the bare "Quicksilver".
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, string> UNLOCKABLES_NAMES = new System.Collections.Generic.Dictionary<System.Type, string>() {
		
		{ typeof(Unlockables.Unlockable_Boss_Thunderhawk                 ), SPAWNABLES_NAMES[ typeof( Thunderhawk   ) ] },
		{ typeof(Unlockables.Unlockable_Boss_Warhead                     ), SPAWNABLES_NAMES[ typeof( Warhead       ) ] },
		{ typeof(Unlockables.Unlockable_Consumable_Magnetic              ), CONSUMABLES_NAMES[ typeof( MagneticBomb  ) ] },
		{ typeof(Unlockables.Unlockable_Consumable_Nuclear               ), CONSUMABLES_NAMES[  typeof( NuclearBomb   ) ] },
		{ typeof(Unlockables.Unlockable_OnFireMode                       ), ONFIRE_MODE_NAME                              },
		{ typeof(Unlockables.Unlockable_PowerUp                          ), Portugues ? "Power-Up" : Spanish ? "Power-Up" : "Power-Up"                     },
		{ typeof(Unlockables.Unlockable_PowerUp_Colossus                 ), POWER_UP_NAMES[ typeof( ColossusAimBox   ) ] },
		{ typeof(Unlockables.Unlockable_PowerUp_Multiple                 ), POWER_UP_NAMES[ typeof( MultipleBombsBox ) ] },
		{ typeof(Unlockables.Unlockable_PowerUp_Quicksilver              ), POWER_UP_NAMES[ typeof( QuicksilverBombsBox ) ] },
		{ typeof(Unlockables.Unlockable_Shield                           ), SHIELD_NAME                                    },
		{ typeof(Unlockables.Unlockable_Vehicle_ArmoredPlane             ), SPAWNABLES_NAMES[ typeof( BigPlane       ) ] },
		{ typeof(Unlockables.Unlockable_Vehicle_ArmoredTank              ), SPAWNABLES_NAMES[ typeof( ArmoredTank    ) ] },
		{ typeof(Unlockables.Unlockable_Vehicle_FastCar                  ), SPAWNABLES_NAMES[ typeof( FastCar        ) ] },
		{ typeof(Unlockables.Unlockable_Vehicle_Helicopter               ), SPAWNABLES_NAMES[ typeof( SmallPlane     ) ] },
		{ typeof(Unlockables.Unlockable_Vehicle_MissileLauncher          ), SPAWNABLES_NAMES[ typeof( MissileLauncher ) ] },
		{ typeof(Unlockables.Unlockable_SpecialMission                   ), Portugues ? "Missões Especiais" : Spanish ? "Misiones Especiales" : "Special Missions" }
	}; //UNLOCKABLES_NAMES

	/// <summary>
	/// Twenty-five descriptions at indexes 0 to 24, identified only by position; each line's
	/// trailing comment names its slot. Inserting or removing a line shifts every later index. Each
	/// "+", and "+s" in the survive text, stays as a literal character, since nothing here replaces
	/// it. Names are spliced in from earlier tables, so the English rescue text becomes "Rescue +
	/// Allied Vehicles in a single match".
	/// </summary>
	public static readonly string[] MISSION_DESCRIPTIONS = new string[] {
		Portugues ? "Destrua + veículos em uma partida" : Spanish ? "Destruye + vehículos en un partido" : "Destroy + vehicles in a single match",   // DESTROY_X_VEHICLES
		Portugues ? "Resgate + " + SPAWNABLES_NAMES_PLURAL[ typeof( AlliedTruck ) ] + " em uma partida" : Spanish ? "Rescate + " + SPAWNABLES_NAMES_PLURAL[ typeof( AlliedTruck ) ] + " en un partido" : "Rescue + " + SPAWNABLES_NAMES_PLURAL[ typeof( AlliedTruck ) ] + " in a single match", // RESCUE_X_ALLIES
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( Car ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( Car ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( Car ) ] + " in a single match",                                    // DESTROY_X_ASSAULT_CARS
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( Tank ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( Tank ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( Tank ) ] + " in a single match",                                   // DESTROY_X_BATTLE_TANKS
		Portugues ? "Faça + pontos" : Spanish ? "Marque + puntos" : "Score + points",                                                                                                                       // SCORE_X
		Portugues ? "Faça um combo de + hits" : Spanish ? "Alcanza un combo de + golpes" : "Reach a +-hit streak combo",                                                                                     // REACH_COMBO_X
		Portugues ? "Use + bombas nucleares em uma partida" : Spanish ? "Utiliza + bombas nucleares en un partido" : "Use + nuclear bombs in a single match",                                                 // USE_X_NUCLEAR_BOMBS
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( SmallPlane ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( SmallPlane ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( SmallPlane ) ] + " in a single match", // DESTROY_X_TERROCOPTERS
		Portugues ? "Execute + " + DOUBLE_HIT_PLURAL + " em uma partida" : Spanish ? "Haga + " + DOUBLE_HIT_PLURAL + " en un partido" : "Execute + " + DOUBLE_HIT_PLURAL + " in a single match",                       // EXECUTE_X_DOUBLE_HITS
		Portugues ? "Coloque um fim aos planos diabólicos do " + FANATIC_NAME : Spanish ? "Acabe con los planos diabólicos de " + FANATIC_NAME : "Put an end to the " + FANATIC_NAME + "'s devilish schemes", // DESTROY_FANATIC_HORDE
		Portugues ? "Destrua + veículos usando " + ONFIRE_MODE_SIMPLE_NAME + " em uma partida" : Spanish ? "Destruye + vehículos utilizando " + ONFIRE_MODE_SIMPLE_NAME + " en un partido" : "Destroy + vehicles using " + ONFIRE_MODE_SIMPLE_NAME + " in a single match", // DESTROY_X_VEHICLES_WITH_ONFIRE
		Portugues ? "Ative " + ONFIRE_MODE_NAME + " + vezes em uma partida" : Spanish ? "Utiliza " + ONFIRE_MODE_NAME + " + veces en un partido" : "Trigger " + ONFIRE_MODE_NAME + " + times in a single match", // USE_X_ONFIRE_MODES
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( MissileLauncher ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( MissileLauncher ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( MissileLauncher ) ] + " in a single match",   // DESTROY_X_MISSILE_LAUNCHERS
		Portugues ? "Destrua + veículos usando " + POWER_UP_NAMES[ typeof( QuicksilverBombsBox ) ] + " em uma partida" : Spanish ? "Destruye + vehículos utilizando  " + POWER_UP_NAMES[ typeof( QuicksilverBombsBox ) ] + " en un partido" : "Destroy + vehicles using " + POWER_UP_NAMES[ typeof( QuicksilverBombsBox ) ] + " in a single match",       // DESTROY_X_VEHICLES_WITH_QUICKSILVERS
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( FastCar ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( FastCar ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( FastCar ) ] + " in a single match",                                       // DESTROY_X_FAST_CARS
		Portugues ? "Sobreviva por +s sem tomar dano" : Spanish ? "Aguanta +s sin tomar daño" : "Survive for +s without taking damage",                                                                     // SURVIVE_X
		Portugues ? "Derrube o " + SPAWNABLES_NAMES[ typeof( Thunderhawk ) ] + " e deixe o " + CHARACTERS_NAMES[ Enums.eCharacters.Rogers ] + " orgulhoso" : Spanish ? "Derriba el " + SPAWNABLES_NAMES[ typeof( Thunderhawk ) ] + " y enorgullece al " + CHARACTERS_NAMES[ Enums.eCharacters.Rogers ] : "Take down " + TERROR_NAME + "'s " + SPAWNABLES_NAMES[ typeof( Thunderhawk ) ] + " and make " + CHARACTERS_NAMES[ Enums.eCharacters.Rogers ] + " proud", // DESTROY_TERROR
		Portugues ? "Use + bombas magnéticas em uma partida" : Spanish ? "Utiliza + bombas magnéticas en un partido" : "Use + magnetic bombs in a single match",                                // USE_X_MAGNETIC_BOMBS
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( ArmoredTank ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( ArmoredTank ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( ArmoredTank ) ] + " in a single match", // DESTROY_X_ARMORED_TANKS
		Portugues ? "Destrua + veículos usando " + POWER_UP_NAMES[ typeof( ColossusAimBox ) ] + " em uma partida" : Spanish ? "Destruye + vehículos utilizando " + POWER_UP_NAMES[ typeof( ColossusAimBox ) ] + " en un partido" : "Destroy + vehicles using " + POWER_UP_NAMES[ typeof( ColossusAimBox ) ] + " in a single match",           // DESTROY_X_VEHICLES_WITH_COLOSSUS
		Portugues ? "Destrua + " + SPAWNABLES_NAMES_PLURAL[ typeof( BigPlane ) ] + " em uma partida" : Spanish ? "Destruye + " + SPAWNABLES_NAMES_PLURAL[ typeof( BigPlane ) ] + " en un partido" : "Destroy + " + SPAWNABLES_NAMES_PLURAL[ typeof( BigPlane ) ] + " in a single match",     // DESTROY_X_ARMORED_PLANES
		Portugues ? "Colete uma caixa de cada power-up em uma única partida" : Spanish ? "Coge una caja de cada power-up en un partido" : "Collect one of each power-up in a single match",                  // COLLECT_ALL_POWERUP_BOXES
		Portugues ? "Destrua + veículos usando " + POWER_UP_NAMES[ typeof ( MultipleBombsBox ) ] + " em uma partida" : Spanish ? "Destruye + vehículos utilizando " + POWER_UP_NAMES[ typeof( MultipleBombsBox ) ] + " en un partido" : "Destroy + vehicles using " + POWER_UP_NAMES[ typeof( MultipleBombsBox ) ] + " in a single match", // DESTROY_X_VEHICLES_WITH_SWARM_BOXES
		Portugues ? "Envie o " + MACHINIST_NAME + " maluco de volta para o hospício de onde ele saiu" : Spanish ? "Envía el " + MACHINIST_NAME + " loco de vuelta para el manicomio" : "Send the insane " + MACHINIST_NAME + " back to the asylum he spawned from", // PUT_MACHINIST_BACK_INTO_LUNATIC_ASYLUM
		Portugues ? "Derrote todos os chefões em uma única partida" : Spanish ? "Derrota todos los jefes en un partido" : "Defeat all bosses in a single match", 																								   // FIRE_ALL_BOSSES_SINGLE_MATCH

	}; //MISSION_DESCRIPTIONS


	/// <summary>
	/// Store item titles and descriptions, grouped by the inline comments into ammo packs, upgrades
	/// and coin packs. Coin amounts come from Constantes.CoinPackValues, read when this nested
	/// class initializes.
	/// </summary>
	public static class PurchasesTexts {

		public static readonly string DUMMY_TITLE = Portugues ? "Conectando..." : Spanish ? "Conectando..." : "Connecting...";
		public static readonly string DUMMY_DESCRIPTION = Portugues ? "Conectando-se ao servidor de compras. Aguarde..." 	: Spanish ? "Conectando a el servidor de compras.  Aguarde..." : "Connecting to the purchases server. Please wait...";

		//Ammo packs
		public static readonly string NUCLEAR_10_PACK_TITLE = Portugues ? "Pacote Nuclear 10" : Spanish ? "Paquete Nuclear 10" : "Nuclear 10-Pack";
		/// <summary>
		/// The pack sizes 10 and 25 are written into the titles and descriptions of every language
		/// rather than read from a constant. Changing a pack's quantity means editing these
		/// literals as well.
		/// </summary>
		public static readonly string NUCLEAR_10_PACK_DESC = Portugues ?  "Um pacote com 10 Bombas Nucleares. Ninguém sobreviverá!" : Spanish ? "Un paquete con 10 Bombas Nucleares. ¡Nadie sobrevivirá!" : "A pack containing 10 Nuclear Bombs. None shall survive!";

		public static readonly string NUCLEAR_25_PACK_TITLE = Portugues ? "Pacote Nuclear 25" : Spanish ? "Paquete Nuclear 25" : "Nuclear 25-Pack";
		public static readonly string NUCLEAR_25_PACK_DESC = Portugues ? "25 Bombas Nucleares para deixar o Terror em terror!" : Spanish ? "¡25 Bombas Nucleares para aterrorizar Terror!" : "25 Nuclear Bombs to unleash terror upon Terror!";
		
		public static readonly string MAG_10_PACK_TITLE = Portugues ? "Pacote Magnético 10" : Spanish ? "Paquete Magnético 10" : "Magnetic 10-Pack";
		public static readonly string MAG_10_PACK_DESC = Portugues ? "Pacote com 10 Bombas Magnéticas. A calmaria antes da tempestade!" : Spanish ? "Paquete con 10 Bombas Magnéticas. ¡Aprovecha la calma antes de la tormenta!" : "An extra 10 Magnetic Bombs. Enjoy the calm before the storm!";
		
		public static readonly string MAG_25_PACK_TITLE = Portugues ? "Pacote Magnético 25" : Spanish ? "Paquete Magnético 25" : "Magnetic 25-Pack";
		public static readonly string MAG_25_PACK_DESC = Portugues ? "25 Bombas Magnéticas. Devagar e sempre, como Rogers sempre diz!" : Spanish ? "25 Bombas Magnéticas. ¡Como Rogers siempre ha dicho, lento y constante!" : "25 Magnetic Bombs. Slow and safe, like Rogers always says!";

		//Upgrades
		public static readonly string NUCLEAR_SWARM_TITLE = Portugues ? "Enxame Nuclear" : Spanish ? "Multitud Nuclear" : "Nuclear Swarm";
		/// <summary>
		/// The bomb upgrades come in SWARM and RAIN pairs. SWARM describes a higher limit per match
		/// and RAIN a shorter recharge time. The magnetic descriptions abbreviate to "magnét." in
		/// Portuguese and Spanish and to "mag" in English.
		/// </summary>
		public static readonly string NUCLEAR_SWARM_DESC = Portugues ? "Limite de bombas nucleares por partida aumentado." : Spanish ? "Límite de bombas nucleares por partido ha aumentado." : "Increases the max quantity of nuke bombs per match.";
		public static readonly string NUCLEAR_RAIN_TITLE = Portugues ? "Chuva Nuclear" : Spanish ? "Lluvia Nuclear" : "Nuclear Rain";
		public static readonly string NUCLEAR_RAIN_DESC = Portugues ? "Tempo de carregamento da bomba nuclear reduzido." : Spanish ? "Tiempo de recarga de la bomba nuclear reducido." : "Reduces the nuclear bombs' recharging time.";

		public static readonly string MAG_SWARM_TITLE = Portugues ? "Enxame Magnético" : Spanish ? "Multitud Magnética" : "Magnetic Swarm";
		public static readonly string MAG_SWARM_DESC = Portugues ? "Limite de bombas magnét. por partida aumentado." : Spanish ? "Límite de bombas magnét. por partido ha aumentado." : "Increases the max quantity of mag bombs per match.";
		public static readonly string MAG_RAIN_TITLE = Portugues ? "Chuva Magnética" : Spanish ? "Lluvia Magnética" : "Magnetic Rain";
		public static readonly string MAG_RAIN_DESC = Portugues ? "Tempo de carregamento da bomba magnética reduzido." : Spanish ? "Tiempo de recarga de la bomba magnética reducido." : "Reduces the magnetic bombs' recharging time.";

		public static readonly string BASE_WEAPON_UPG_TITLE = Portugues ? "Arma Base" : Spanish ? "Arma Base" : "Base Weapon";
		public static readonly string BASE_WEAPON_UPG_DESC = Portugues ? "Mísseis extra, maiores e mais rápidos." : Spanish ? "Extra mísiles, mayores y más rápidos." : "Extra, bigger and faster missiles.";

		/// <summary>
		/// The three power-up upgrade titles reuse POWER_UP_ISOLATED_NAMES, so they show the bare
		/// name without the missile word that POWER_UP_NAMES adds; MULTIPLE_UPG_TITLE, for example,
		/// is "Swarming" in English. Reading the outer dictionary makes Strings finish its
		/// initializers first if they have not run.
		/// </summary>
		public static readonly string COLOSSUS_UPG_TITLE = POWER_UP_ISOLATED_NAMES[ typeof(ColossusAimBox) ];
		public static readonly string COLOSSUS_UPG_DESC = Portugues ? "Aumenta o tamanho e duração dos mísseis." : Spanish ? "Aumenta el tamaño y duración de los mísiles." : "Bigger missiles and increased effect duration.";
		public static readonly string QUICK_UPG_TITLE = POWER_UP_ISOLATED_NAMES[ typeof(QuicksilverBombsBox) ];
		public static readonly string QUICK_UPG_DESC = Portugues ? "Aumenta a velocidade e duração dos mísseis." : Spanish ? "Aumenta la velocidad y duración de los mísiles." : "Faster missiles and increased effect duration.";
		public static readonly string MULTIPLE_UPG_TITLE = POWER_UP_ISOLATED_NAMES[ typeof(MultipleBombsBox) ];
		public static readonly string MULTIPLE_UPG_DESC = Portugues ? "Aumenta a quantidade e duração dos mísseis." : Spanish ? "Aumenta la cantidad y duración de los Mísiles." : "Extra missiles and increased effect duration.";

		/// <summary>
		/// In the life and shield upgrades, SASQUATCH raises life points and PLATINUM raises shield
		/// points. LIZARD and PLANARIA below change regeneration speed and the delay before
		/// regeneration starts.
		/// </summary>
		public static readonly string LIFE_SASQUATCH_TITLE = Portugues ? "Vida Próspera" : Spanish ? "Vida Prospera" : "Sasquatch Life";
		public static readonly string LIFE_SASQUATCH_DESC = Portugues ? "Aumenta seus pontos de vida." : Spanish ? "Aumenta sus puntos de vida." : "Increases your hit points.";
		public static readonly string SHIELD_PLATINUM_TITLE = Portugues ? "Escudo de Platina" : Spanish ? "Escudo de Platina" : "Platinum Shield";
		public static readonly string SHIELD_PLATINUM_DESC = Portugues ? "Aumenta seus pontos de escudo." : Spanish ? "Aumenta sus puntos de escudo." : "Increases your shield points.";

		public static readonly string SHIELD_LIZARD_TITLE = Portugues ? "Escudo Lagarto" : Spanish ? "Escudo Lagarto" : "Lizard Shield";
		public static readonly string SHIELD_LIZAR_DESC = Portugues ? "Aumenta a velocidade de regeneração do escudo." : Spanish ? "Aumenta la velocidad de regeneración del escudo." : "Increases the shield regeneration speed.";
		public static readonly string SHIELD_PLANARIA_TITLE = Portugues ? "Escudo Planária" : Spanish ? "Escudo Planaria" : "Planaria Shield";
		public static readonly string SHIELD_PLANARIA_DESC = Portugues ? "Reduz a espera para se regenerar o escudo." : Spanish ? "Reduce el tiempo de espera de la regeneración." : "Decreases the shield regeneration delay.";
		
		/// <summary>
		/// The OnFire upgrade titles are separate phrases per language rather than translations;
		/// "Light my OnFire", for example, becomes "Faísca" or "Chispa". The descriptions cover
		/// missile speed, mode duration, hits needed to trigger it and the score multiplier.
		/// </summary>
		public static readonly string ONFIRE_RAIN_TITLE = Portugues ? "Chuva de Fogo" : Spanish ? "Lluvia OnFire" : "Rain of OnFire";
		public static readonly string ONFIRE_RAIN_DESC = Portugues ? "Aumenta a velocidade de seus mísseis OnFire." : Spanish ? "Aumenta la velocidad de sus mísiles OnFire." : "Increases the speed of your OnFire missiles.";
		public static readonly string ONFIRE_FIREVER_TITLE = Portugues ? "Fogo Eterno" : Spanish ? "Fuego Eterno" : "OnFirever";
		public static readonly string ONFIRE_FIREVER_DESC = Portugues ? "Aumenta a duração do modo OnFire." : Spanish ? "Aumenta la duración del modo OnFire." : "OnFire Mode lasts longer.";
		public static readonly string ONFIRE_LIGHTMY_TITLE = Portugues ? "Faísca" : Spanish ? "Chispa" : "Light my OnFire";
		public static readonly string ONFIRE_LIGHTMY_DESC = Portugues ? "Reduz o número de acertos para se ativar o OnFire." : Spanish ? "Reduce el núm. de golpes necesarios para activar." : "Reduces the number of hits needed to activate OnFire.";
		public static readonly string ONFIRE_MULTFLIER_TITLE = Portugues ? "Pé-Quente" : Spanish ? "En fuego" : "Multiflier";
		public static readonly string ONFIRE_MULTIFLIER_DESC = Portugues ? "Aumenta o multiplicador de pontos do OnFire." : Spanish ? "Aumenta el multiplicador de puntos en el modo OnFire." : "Increases the OnFire score multiplier.";

		//Coin packs
		public static readonly string COINPACK01_NAME = Portugues ? "Pacote Soldado" : Spanish ? "Paquete Soldado" : "Soldier Pack";
		/// <summary>
		/// Portuguese and Spanish join FirstPart and SecondPart with ".", and English joins them
		/// with ",", following each language's thousands separator. With hypothetical parts 2 and
		/// 500 the results are "2.500 moedas.", "2.500 monedas." or "2,500 coins.". The parts are
		/// concatenated exactly as Constantes holds them.
		/// </summary>
		public static readonly string COINPACK01_DESC01 = Portugues ? Constantes.CoinPackValues.Pack01_FirstPart + "." + Constantes.CoinPackValues.Pack01_SecondPart + " moedas." : Spanish ? Constantes.CoinPackValues.Pack01_FirstPart + "." + Constantes.CoinPackValues.Pack01_SecondPart + " monedas." : Constantes.CoinPackValues.Pack01_FirstPart + "," + Constantes.CoinPackValues.Pack01_SecondPart + " coins.";
		/// <summary>
		/// The DESC02 texts carry no embedded values. They name characters inline (Miranda, Rogers)
		/// instead of reading CHARACTERS_NAMES.
		/// </summary>
		public static readonly string COINPACK01_DESC02 = Portugues ? "Já deve dar pra comprar uma arminha de plástico." : Spanish ? "Suficiente para comprar una pistola de plástico." : "Should be enough to buy a nerf, at least.";

		public static readonly string COINPACK02_NAME = Portugues ? "Pacote Tenente" : Spanish ? "Paquete Teniente" : "Lieutenant Pack";
		/// <summary>
		/// Same construction as COINPACK01_DESC01, using the Pack02 parts. All four numbered packs
		/// repeat this pattern, so a change to the separator rule has to be made in each.
		/// </summary>
		public static readonly string COINPACK02_DESC01 = Portugues ? Constantes.CoinPackValues.Pack02_FirstPart + "." + Constantes.CoinPackValues.Pack02_SecondPart + " moedas." : Spanish ? Constantes.CoinPackValues.Pack02_FirstPart + "." + Constantes.CoinPackValues.Pack02_SecondPart + " monedas." : Constantes.CoinPackValues.Pack02_FirstPart + "," + Constantes.CoinPackValues.Pack02_SecondPart + " coins.";
		public static readonly string COINPACK02_DESC02 = Portugues ? "E lá se vai o salário da Miranda..." : Spanish ? "Esperemos que Miranda no necesite de su salario..." : "Let's hope Miranda won't need her salary this month.";

		public static readonly string COINPACK03_NAME = Portugues ? "Pacote Coronel" : Spanish ? "Paquete Coronel" : "Colonel Pack";
		public static readonly string COINPACK03_DESC01 = Portugues ? Constantes.CoinPackValues.Pack03_FirstPart + "." + Constantes.CoinPackValues.Pack03_SecondPart + " moedas." : Spanish ? Constantes.CoinPackValues.Pack03_FirstPart + "." + Constantes.CoinPackValues.Pack03_SecondPart + " monedas." : Constantes.CoinPackValues.Pack03_FirstPart + "," + Constantes.CoinPackValues.Pack03_SecondPart + " coins.";
		public static readonly string COINPACK03_DESC02 = Portugues ? "Daria pra comprar um kit de soldadinhos de chumbo!" : Spanish ? "¡Podrías comprar un set de soldados de plomo!" : "Now you could buy an entire army men set for sure!";

		public static readonly string COINPACK04_NAME = Portugues ? "Pacote General" : Spanish ? "Paquete General" : "General Pack";
		public static readonly string COINPACK04_DESC01 = Portugues ? Constantes.CoinPackValues.Pack04_FirstPart + "." + Constantes.CoinPackValues.Pack04_SecondPart + " moedas." : Spanish ? Constantes.CoinPackValues.Pack04_FirstPart + "." + Constantes.CoinPackValues.Pack04_SecondPart + " monedas." : Constantes.CoinPackValues.Pack04_FirstPart + "," + Constantes.CoinPackValues.Pack04_SecondPart + " coins.";
		public static readonly string COINPACK04_DESC02 = Portugues ? "Quem foi que roubou a carteira do Rogers?" : Spanish ? "Quien le robo la cartera a Rogers?" : "Ok now, who's the wiseguy who stole Rogers's wallet?";

		/// <summary>
		/// Every branch yields Strings.WATCH_VIDEO, which is already localized, so the result
		/// equals WATCH_VIDEO in any language.
		/// </summary>
		public static readonly string COINPACKVIDEO_NAME = Portugues ? Strings.WATCH_VIDEO : Spanish ? Strings.WATCH_VIDEO : Strings.WATCH_VIDEO;
		/// <summary>
		/// Uses only Video_SecondPart, with no first part or separator, unlike the four numbered
		/// packs. It is the same value quoted in the PopUpTexts video dialogs.
		/// </summary>
		public static readonly string COINPACKVIDEO_DESC01 = Portugues ? Constantes.CoinPackValues.Video_SecondPart + " moedas." : Spanish ? Constantes.CoinPackValues.Video_SecondPart + " monedas." : Constantes.CoinPackValues.Video_SecondPart + " coins.";
		public static readonly string COINPACKVIDEO_DESC02 = Portugues ? "Ganhe moedas por assistir à TV! Ahhh vida mansa..." : Spanish ? "¡Gane monedas por ver la televisión! Vida fácil..." : "Earn coins for watching TV! Life couldn't be any better.";

	}

}
