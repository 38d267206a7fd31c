/*
 * Maps each tutorial dialog key to a ready-built Dialog of one or more Speech lines, and returns
 * the matching Dialog on request. The instance constructor fills a dictionary in one collection
 * initializer. For every line of text it picks Portuguese, Spanish or English from the two static
 * language flags, and pairs the text with a speaking character and a tutorial image. The static
 * constructor builds the shared Instance, so the whole table exists before any caller can reach
 * GetDialog. Language is read only while a table is built: later changes to the flags leave an
 * existing table unchanged.
 */
using System.Collections.Generic;

/// <summary>
/// Holds a prebuilt table of tutorial dialogs and gives it out through a static Instance. The
/// constructor stays public, so other instances can be made; each gets its own dictionary, built
/// with whatever language flags are set at that moment. Nothing here adds, removes or replaces
/// entries after construction, so a Dialog returned for a key is the same entry on every call to
/// the same instance.
/// </summary>
public class DialogManager {

    #region Private members
    /// <summary>
    /// Dialog table keyed by the tutorial step. It is filled once in the constructor and read only
    /// by GetDialog. It is readonly, so the field itself can't be reassigned to a new table,
    /// although the dictionary type could still accept changes. Keys are grouped by chapter. Most
    /// groups have a Trigger, an Error and a Complete entry. Some groups differ: one holds two
    /// Complete entries, one holds two Trigger entries, and the Tutorial07a group holds only a
    /// Complete entry. A lookup of any key that has no entry fails at the lookup.
    /// </summary>
    private readonly Dictionary<Enums.eDialogs, Dialog> mDialogs;
    #endregion
    
    #region Public methods
    /// <summary>
    /// Standard constructor
    /// </summary>
    public DialogManager() {

        // The collection initializer calls Add once for each entry, in source order. A key listed
        // twice would make Add throw ArgumentException and abort construction; when that happens
        // inside the static constructor, the type fails to initialize. Each text argument is a
        // nested conditional, Portugues ? pt : Spanish ? es : en. Portuguese wins when both flags
        // are true, Spanish applies only when Portugues is false, and English is the fallback when
        // both are false. Example: with Portugues false and Spanish true, the first shield dialog
        // gets its Spanish sentence. The third Speech argument chooses a tutorial image; None
        // appears where a line shows no image. Some dialogs hold two Speech entries, with the
        // first line often carrying no image and the second carrying the explanatory image.
        mDialogs = new Dictionary<Enums.eDialogs, Dialog> {

            /** Chapter 2 - The Shield Generator **/
            #region Tutorial02b_Complete
            {Enums.eDialogs.Tutorial02b_Complete , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Graças aos seus esforços, nossa base conseguiu erguer um ESCUDO! Você pode vê-lo acima da sua barra de vida, na parte inferior da tela." : 
                        Spanish ? 
                    "¡Gracias a tus esfuerzos, nuestra base ha conseguido ascender un ESCUDO! Este escudo se localiza encima de la barra de vida." : 
                    "Thanks to your tireless efforts our base was able to build up a protective SHIELD! You can see it above your life bar, at the bottom of the screen.",
                    Enums.eTutorialImages.Shield)
                }
            )},

            {Enums.eDialogs.Tutorial02b_Complete02 , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Agora os inimigos só conseguirão decrementar sua vida após quebrar seu escudo, que é capaz de se AUTO-REGENERAR após algum tempo." : 
                        Spanish ? 
                    "Ahora los enemigos solamente pueden disminuir tu vida después de que rompan tu escudo, y tu escudo se puede AUTO-REGENERAR. ¡Disfrútalo!" : 
                    "Now enemies can only hurt your life after they break our shield - and it can even REGENERATE itself after some time. Enjoy!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion

            /** Chapter 3 - Enemies of all kinds **/
            #region Tutorial03a_Trigger
            {Enums.eDialogs.Tutorial03a_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Bem-vindo à guerra, garoto! Teremos que pular as intruduções pois Terror já está nos atacando! Lance um MÍSSIL e DESTRUA aquele carro!" : 
                        Spanish ?
                    "¡Bienvenido a la guerra, novato! ¡Terror ya nos está atacando! Un camión de guerra se está acercando, lanza un misil y DESTRUYELO." : "Welcome to war, kid! We'll have to skip formalities for Terror is attacking us! A war jeep is coming our way... DESTROY it with a missile!",
                    Enums.eTutorialImages.Car)
                }
            )},

            {Enums.eDialogs.Tutorial03a_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Droga! Não consegue cuidar de um mero carro, garoto?! Outro está vindo... TOQUE o campo de batalha para LANÇAR um míssil e o DESTRUA!" : 
                        Spanish ?
                    "¡Maldita sea! ¿No te puedes encargar de un camión? Hay otro a camino... TOQUE el campo de batalla para lanzar un misil y DESTRUIRLO." : 
                    "Damn it, boy! Can't you handle a simple car? Another one is coming... TOUCH the battlefield to LAUNCH a missile and DESTROY it!",
                    Enums.eTutorialImages.Car)
                }
            )},

            {Enums.eDialogs.Tutorial03a_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Nada mal! Lembre-se de prestar atenção à QUANTIDADE e ao TEMPO DE QUEDA dos seus mísseis." : 
                        Spanish ? 
                    "¡No está mal! Acuérdate de prestarle atención à la CANTIDAD y la TRAYECTORIA del misil." : "Not bad! Remember to pay attention to the QUANTITY and FALL TIME of the missiles.",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The tanks **/
            #region Tutorial03b_Trigger
            {Enums.eDialogs.Tutorial03b_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Cuidado, soldado! Terror está enviando um de seus clássicos tanques para nos atacar! Destrua esta poderosa máquina usando DOIS MÍSSEIS!" : 
                        Spanish ? 
                    "¡Ten cuidado, soldado! ¡Terror está enviando uno de sus tanques para atacarnos! ¡Destruye este poderoso vehículo con DOS MÍSILES!" : "Watch out, soldier! Terror is sending one of his trademark tanks to attack us! Destroy this powerful vehicle using TWO MISSILES!",
                    Enums.eTutorialImages.Tank)
                }
            )},

            {Enums.eDialogs.Tutorial03b_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Oh não, o tanque atravessou nossas defesas! Um outro está vindo, não o deixe passar... DESTRUA-O usando DOIS MÍSSEIS!" : 
                        Spanish ? 
                    "¡No! ¡El tanque ha penetrado nuestras defensas! Hay otro en camino, no dejes que este pase. ¡DESTRUYELO con DOS MÍSILES!" : "Oh no, the tank broke through our defenses! Another one is coming, don't let this one pass... DESTROY him using TWO MISSILES!",
                    Enums.eTutorialImages.Tank)
                }
            )},

            {Enums.eDialogs.Tutorial03b_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Bom trabalho! Terror não terá a mínima chance contra você!" : 
                        Spanish ? 
                    "¡Buen trabajo! ¡Terror no tendrá ninguna oportunidad contra ti!" : "Nice job! Terror won't stand a chance against you!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The helicopters **/
            #region Tutorial03c_Trigger
            {Enums.eDialogs.Tutorial03c_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Agora Terror está nos atacando pelo ar! Rápido, garoto, use DOIS MÍSSEIS e destrua o helicóptero e o carro que ele está encobrindo!" : 
                        Spanish ? 
                    "¡Ahora Terror nos ataca por el aire! Rápido novato, utiliza DOS MÍSILES para destruir el helicóptero y el coche que él está acobertando." : "Terror is now attacking us by air, too! Hurry up, boy, use TWO MISSILES and destroy that helicopter and the car it is sheltering!",
                    Enums.eTutorialImages.Helicopter)
                }
            )},

            {Enums.eDialogs.Tutorial03c_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Não, garoto! Porque você os deixou chegar em nossa base? Vamos tentar novamente... DESTRUA O HELICÓPTERO E O CARRO!" : 
                        Spanish ? 
                    "¡No, novato! ¿Porque tú los haz dejado llegar a nuestra base? Intentaremos nuevamente. ¡DESTRUYE EL HELICÓPTERO Y EL COCHE!" : "No, kid! Why did you let them reach our base? Let's try again, DESTROY BOTH the helicopter and the covered car!",
                    Enums.eTutorialImages.Helicopter)
                }
            )},

            {Enums.eDialogs.Tutorial03c_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Bom trabalho. Vamos transformar os helicópteros do Terror em uma chuva de destroços!" : 
                        Spanish ? 
                    "¡Buen trabajo! ¡Transformaremos los helicópteros de Terror en una lluvia de residuos!" : "Decent job! Let's turn Terror's helicopters into a rain of scraps!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The missile launcher **/
            #region    
            {Enums.eDialogs.Tutorial03d_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Soldado, Terror está enviando um inimigo sagaz para nos atacar! Estes LANÇA-MÍSSEIS ficam INVULNERÁVEIS quando estão sob o solo!" : 
                        Spanish ? 
                    "¡Soldado, Terror está enviando un enemigo sagaz para atacarnos! ¡Estos LANZA MÍSILES son INVULNERABLES cuando están abajo del suelo!" : "Look, soldier, Terror is sending a tricky enemy to attack us! These MISSILE LAUNCHERS are INVULNERABLE when buried under the ground!",
                    Enums.eTutorialImages.MissileLauncher),
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Espere até que ele SAIA DE SEU ABRIGO e então o ataque! E seja rápido, senão ele começará a lançar mísseis contra nossa base!" : 
                        Spanish ? 
                    "¡Espera hasta que él SALGA DE SU ABRIGO y entonces atáquelo! ¡Se rápido, o él empezara a lanzar mísiles contra nuestra base!" : "Wait until it gets OUT OF ITS SHELTER and then ATTACK it! And be fast, otherwise it will start to launch missiles at our base!",
                    Enums.eTutorialImages.MissileLauncher)
                }
            )},

            {Enums.eDialogs.Tutorial03d_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Vamos tentar novamente. O lança-míssil fica INVULNERÁVEL quando está sob o solo. Espere até que ele SAIA DA TOCA e então o ATAQUE." : 
                        Spanish ? 
                    "El lanza mísiles es INVULNERABLE cuando esta abajo del suelo. Espera hasta que él SALGA DE SU ABRIGO y entonces lo ATAQUE." : "Let's try again, friend. The launcher is INVULNERABLE when buried, so wait for it to get OUT OF ITS SHELTER and then attack it!",
                    Enums.eTutorialImages.MissileLauncher)
                }
            )},

            {Enums.eDialogs.Tutorial03d_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Ótimo trabalho! As máquinas trapaceiras do Terror não são páreo para você!" : 
                        Spanish ? 
                    "¡Óptimo trabajo! ¡Las máquinas esquivas de Terror no son rivales para ti!" : "Amazing job! Terror's elusive machines are no match for you!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The fast car **/
            #region
            {Enums.eDialogs.Tutorial03e_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Meu amigo, um novo inimigo está chegando! Você terá que ser ágil e preciso para acertar o CARRO RÁPIDO. Ele está vindo... DESTRUA-O!" : 
                        Spanish ? 
                    "¡Mi amigo, un nuevo enemigo está llegando! Tendrás que ser ágil y preciso para acertar el COCHE VELOZ. ¡DESTRUYE-LO!" : "My friend, a new enemy is approaching! You'll have to calibrate your TIMING to hit this FAST CAR! He is almost here... DESTROY him!",
                    Enums.eTutorialImages.FastCar)
                }
            )},

            {Enums.eDialogs.Tutorial03e_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Oh não, soldado, aquele carro rápido atravessou o campo de batalha antes que você pudesse reagir. Seja ágil e DESTRUA o próximo!" : 
                        Spanish ? 
                    "Ai Dios mío, soldado, aquel coche veloz ha atravesado el campo de batalla. ¡Se ágil y DESTRUYE el próximo!" : "Oh no, soldier, that fast car rushed through the battlefield before you could hit him! Be quick and DESTROY the next one!",
                    Enums.eTutorialImages.FastCar)
                }
            )},

            {Enums.eDialogs.Tutorial03e_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Bom trabalho! Você tem os reflexos de um tigre!" : 
                        Spanish ? 
                    "¡Buen trabajo! ¡Tú tienes los reflejos de un tigre!" : "Good job! You have the reflexes of a tiger!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The strong tank **/
            #region

            {Enums.eDialogs.Tutorial03f_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Prepare-se! Um poderoso TANQUE BLINDADO está vindo em nossa direção! Elimine este monstro utilizando TRÊS MÍSSEIS!" : 
                        Spanish ? 
                    "¡Prepara-te! ¡Un poderoso TANQUE BLINDADO está a camino! ¡Elimina este monstro con TRES mísiles!" : "Prepare yourself! A powerful ARMORED TANK is heading towards us! These monsters take THREE HITS to be destroyed! Eliminate him!",
                    Enums.eTutorialImages.ArmoredTank)
                }
            )},

            {Enums.eDialogs.Tutorial03f_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Garoto teimoso, eu estou falando grego? Use TRÊS MÍSSEIS para destruir o TANQUE BLINDADO!" : 
                        Spanish ? 
                    "¿Novato testarudo, estoy hablando griego? ¡Utiliza TRES mísiles para destruir el TANQUE BLINDADO!" : "Stubborn kid, what language do you speak? Use THREE MISSILES to attack that ARMORED TANK and destroy it!",
                    Enums.eTutorialImages.ArmoredTank)
                }
            )},

            {Enums.eDialogs.Tutorial03f_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Belos tiros! Seus mísseis acertaram direto na cabeça daquele endiabrado Golias mecânico!" : 
                        Spanish ? 
                    "¡Bellos tiros! ¡Tus mísiles han acertado directo a la cabeza del diabólico Golias mecánico!" : "Nice shots, son! Your missiles went right into the forehead of that devilish mechanical Goliath!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The armored plane **/
            #region
            {Enums.eDialogs.Tutorial03g_Trigger , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Um inimigo colossal está voando em nossa direção, uma das poderosas NAVES BLINDADAS do Terror! Use TRÊS MÍSSEIS para derrubá-la!" : 
                        Spanish ? 
                    "¡Un enemigo colosal está a camino por el aire, una de las poderosas AERONAVES BLINDADAS de Terror! ¡Utiliza TRES MÍSILES para derribarla!" : "There's a colossal enemy flying towards us, one of Terror's mighty ARMORED BATTLESHIPS! They take THREE HITS to be destroyed!",
                    Enums.eTutorialImages.ArmoredPlane)
                }
            )},

            {Enums.eDialogs.Tutorial03g_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Cuidado, amigo, o inimigo alcançou nossa base! Use TRÊS MÍSSEIS para derrubar a nave!" : 
                        Spanish ? 
                    "¡Cuidado! ¡El enemigo ha alcanzado nuestra base! ¡Utiliza TRES MÍSILES para derribar la aeronave!" : "Look out, friend, the enemy reached our base! Use THREE MISSILES to take the battleship down!",
                    Enums.eTutorialImages.ArmoredPlane)
                }
            )},

            {Enums.eDialogs.Tutorial03g_Complete , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Lindo trabalho! Nós temos sorte de tê-lo em nosso lado!" : 
                        Spanish ? 
                    "¡Buen trabajo! ¡Tenemos suerte de tenerte como aliado!" : "Wonderful job! We are lucky to have you on our side!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The ally **/
            #region
            {Enums.eDialogs.Tutorial03h_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Veja, nossos aliados estão escapando das forças do Terror! Destrua todos os inimigos, tomando cuidado para NÃO ACERTAR NOSSOS ALIADOS!" : 
                        Spanish ? 
                    "¡Mira, nuestros aliados escapan de las fuerzas de Terror! ¡Destruye todos los enemigos y NO ACIERTE NUESTROS ALIADOS!" : "Look, an allied vehicle is escaping Terror's forces! Destroy all enemies and be careful NOT TO HIT OUR ALLIES accidentally!",
                    Enums.eTutorialImages.Ally)
                }
            )},

            {Enums.eDialogs.Tutorial03h_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Cuidado! Nossa missão é SALVAR OS ALIADOS e DESTRUIR OS INIMIGOS! Outro veículo aliado está vindo, vamos tentar novamente!" : 
                        Spanish ? 
                    "¡Cuidado! ¡Nuestra misión es SALVAR LOS ALIADOS y DESTRUIR LOS ENEMIGOS! ¡Intentemos nuevamente!" : "Be careful! Our mission is to SAVE OUR ALLIES and DESTROY OUR ENEMIES! Another allied vehicle is coming, let's try again!",
                    Enums.eTutorialImages.Ally)
                }
            )},

            {Enums.eDialogs.Tutorial03h_Complete , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Muito bem, soldado! Os fugitivos estão lhe enviando agradecimentos pela ajuda!" : 
                        Spanish ? 
                    "¡Muy bien, soldado! ¡Los fugitivos están enviando agradecimientos a ti por la ayuda!" : "Very good, soldier! The escapees are sending you their thanks for your help!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The thunderhawk **/
            #region
            {Enums.eDialogs.Tutorial03i_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Terror, Portugues ? 
                    "Tremam, tolos! Terror está a prestes a tomar conta de suas forças! Venham, irmãos... sob as asas do THUNDERHAWK ninguém será ferido!" : 
                        Spanish ? 
                    "¡Tiemblan, tontos! ¡Terror esta acerca de tomar cuenta de tus fuerzas! Vengan, hermanos... ¡A las alas de Thunderhawk nadie será herido!" : "Tremble, fools! Terror is about to be unleashed upon your forces! Come, brothers... no one can be harmed under the wings of the Thunderhawk!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Cuidado, garoto, Terror está dirigindo sua lendária aeronave, o Thunderhawk, encobrindo todos os seus soldados. DESTRUA TODOS ELES!" : 
                        Spanish ? 
                    "¡Cuidado! Terror está enviando su aeronave legendaria, el Thunderhawk, para amparar a sus soldados. ¡DESTRUYELOS TODOS!" :  "Beware, kid, Terror is driving his legendary battleship, the Thunderhawk, sheltering all his soldiers! DESTROY THEM ALL!",
                    Enums.eTutorialImages.Thunderhawk)
                }
            )},

            {Enums.eDialogs.Tutorial03i_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Nãããããããão!!!" : 
                        Spanish ? 
                    "¡Noooooo!!!" : "Nooooooo!!!",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial03i_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Terror, Portugues ? 
                    "Maldito seja, Rogers! Eu me vingarei! No final, Terror paralizará cada parte de seus corpos moribundos e a vitória será minha!" : 
                        Spanish ? 
                    "¡Maldito sea, Rogers! ¡Yo tendré mi venganza! ¡Al final, Terror paralizará cada parte de tus cuerpos moribundos y la victoria será mía!" : "Damn you, Rogers! I shall have my revenge! In the end, Terror will paralyze every limb of your inane corpses and victory will be mine!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 3 - The fanatic **/
            #region
            {Enums.eDialogs.Tutorial03j_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Fanatic, Portugues ? 
                    "Preparem os canhões! Em nome de Terror, limpemos esta base destes seres insignificantes que ousam desafiar nossa supremacia!" : 
                        Spanish ? 
                    "¡Preparen los cañones! ¡En nombre de Terror, limpiaremos esta base de los seres insolentes que desafían nuestra supremacía!" : "Prepare the cannons! In the name of Terror, let us cleanse this base of any insignificant puny beings that dare challenge our supremacy!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Atenção, soldado! O vil Fanático está mirando os canhões do Destruidor contra nossa base! Ataque-o quando ele DESATIVAR SEU ESCUDO!" : 
                        Spanish ? 
                    "¡Atención, soldado! ¡El vil Fanático está mirando los cañones del Destructor contra nuestra base! ¡Atácalo cuando él DESACTIVE SU ESCUDO!" : "Watch out, soldier! The vile Fanatic is aiming the Destroyer's cannons at us! ATTACK him when he TURNS OFF HIS SHIELD!",
                    Enums.eTutorialImages.Destroyer)
                }
            )},

            {Enums.eDialogs.Tutorial03j_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Nãããããããão!!!" : 
                        Spanish ? 
                    "¡Noooooo!!!" : "Nooooooo!!!",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial03j_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Fanatic, Portugues ? 
                    "Nãããããão!!! Como uma fênix eu me erguerei novamente, e mais uma vez lutarei pela nossa nova ordem!" : 
                        Spanish ? 
                    "¡Noooooo!!! ¡Como una fénix resucitaré y una vez más luchare por nuestra nueva orden!" : "Nooooo! Like a phoenix I shall rise again, and again fight for our new order!",
                    Enums.eTutorialImages.None)
                    }
            )},
            #endregion
            /** Chapter 3 - The machinist **/
            #region
            {Enums.eDialogs.Tutorial03k_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Machinist, Portugues ? 
                    "HAHAHA! Ninguém pode parar o inabalável trem diabólico! Acelerem!!! Nós vamos esmagar nossos inimigos como formigas no trilho!" : 
                        Spanish ? 
                    "¡JAJAJA! ¡Nadie puede detener el tren diabólico! ¡Aceleren!!! ¡Aplastaremos nuestros enemigos como hormigas en el ferrocarril!" : 
                    "HAHAHA! No one can stop the godlike terror train! Sail on, soldiers... we are going to crush our enemies like ants on a railroad!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Rápido, soldado, o Maquinista está chegando! Destrua a criação daquele louco, o abominável Warhead, antes que ele alcance nossa muralha!" : 
                        Spanish ? 
                    "¡El Maquinista se acerca! ¡Destruye la creación diabólica de aquel loco, el Warhead, antes que él llegue a nuestras murallas!" : "Hurry up, soldier, the Machinist is coming! Destroy that madman's foul creation, the Warhead, before it reaches our walls!",
                    Enums.eTutorialImages.Warhead)
                }
            )},

            {Enums.eDialogs.Tutorial03k_Error , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Nããããããão!!!" : 
                        Spanish ? 
                    "¡Noooooo!!!" : "Nooooooo!!!",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial03k_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Machinist, Portugues ? 
                    "Arrrgh! Seus insetos, o Maquinista é imortal! Eu irei reconstruir meu temível Warhead e me jogar contra sua base novamente! HAHAHA!!!" : 
                        Spanish ? 
                    "¡Arrrgh! ¡Insectos, el Maquinista es inmortal! ¡Yo iré reconstruir mi temible Warhead y marcharé nuevamente contra ti! ¡JAJAJA!!!" : "Arrrgh! You insects, the Machinist can never die! I will assemble a new Warhead and sail against you again! HAHAHA!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion

            /** Chapter 4 - The OnFire **/
            #region
            {Enums.eDialogs.Tutorial04a_Trigger , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Garoto, conheça uma de nossas armas mais poderosas, a OnFire! Para ativá-la, carregue-a com energia liberada ao ACERTAR INIMIGOS!" : 
                        Spanish ? "¡Novato, conozca el OnFire, una de nuestras más poderosas armas! ¡Cárguela con la energía que es liberada cuando GOLPEA ENEMIGOS!" :
                     "Kid, now you have one of our most powerful weapons, the OnFire! To activate it, charge it using energy dropped from HITTING ENEMIES!",
                    Enums.eTutorialImages.OnFire)    
                }
            )},

            {Enums.eDialogs.Tutorial04a_Trigger02 , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Estamos enchendo sua barra quase até o fim. DESTRUA os inimigos para completá-la! NÃO COMETA ERROS ou toda a energia será perdida!" : 
                        Spanish ? 
                    "Estamos casi llenando su barra. ¡Complétala destruyendo los enemigos! ¡NO COMETAS ERRORES o toda la energía se perderá!" :
                    "We are charging your bar almost completely. DESTROY the incoming enemies to fill it! Make NO MISTAKES or all energy will be unloaded!",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial04a_Error , new Dialog(new Speech[] {

                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Preste atenção ao que eu digo, garoto! Apenas DESTRUA seus inimigos e NÃO COMETA ERROS! Estamos enchendo sua barra novamente." :
                        Spanish ?
                    "¡Atención, novato! ¡Apenas DESTRUYE los enemigos y NO HAGAS ERRORES! Estamos casi llenando su barra nuevamente." :
                    "Pay attention to what I say, boy! Just DESTROY your enemies and make NO MISTAKES to activate OnFire! I'm filling your bar again.",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial04a_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Agora sim! Modo OnFire está ativado, garoto!" :
                        Spanish ?
                    "¡Ahora sí! ¡Modo OnFire está activado, novato!" :
                    "That's what I'm talking about! You're OnFire, kid!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 5 - The Quicksilver Missiles **/
            #region
            {Enums.eDialogs.Tutorial05a_Trigger , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Boas notícias! Nossa equipe agora poderá lhe enviar algumas incríveis CAIXAS DE POWER-UP, cheias de moedas e MÍSSEIS ESPECIAIS!" :
                        Spanish ?
                    "¡Buenas noticias! ¡Nuestro equipo ahora podrá nos enviar algunas increíbles CAJAS DE POWER-UP, repletas de MÍSILES ESPECIALES!"  :
                    "Good news! Our team is now able to help you supplying you with our POWER-UP BOXES, filled with war funding and SPECIAL MISSILES!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Uma caixa de MÍSSEIS RELÂMPAGO acaba de ser enviada. Acerte-a TRÊS VEZES para coletar suas moedas e mísseis especiais!" :
                        Spanish ?
                    "Una caja de MÍSILES RELÁMPAGO nos ha sido enviada. Golpéala TRES VECES para colectar sus monedas y mísiles especiales." :
                    "A QUICKSILVER-MISSILES box has just been delivered to you. Hit it THREE TIMES and you'll collect all its funding and special missiles!",
                    Enums.eTutorialImages.Quicksilver)
                }
            )},

            {Enums.eDialogs.Tutorial05a_Error , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Colega, sua caixa se foi! Nossa equipe está lhe enviando outra, acerte-a com TRÊS MÍSSEIS e colete seus mísseis RELÂMPAGO!" :
                        Spanish ?
                    "¡Novato, tú haz perdido la caja! ¡Nuestro equipo nos está enviando otra, golpéala con TRES MÍSILES y recoja sus MÍSILES RELÁMPAGO!" :
                    "My friend, your box is gone! The team is sending another one, hit with THREE MISSILES and collect your QUICKSILVER MISSILES!",
                    Enums.eTutorialImages.Quicksilver)
                }
            )},

            {Enums.eDialogs.Tutorial05a_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Bom! Mísseis RELÂMPAGO são MAIS RÁPIDOS do que os comuns. APRIMORE-OS para que fiquem ainda melhores no ARSENAL!" :
                        Spanish ?
                    "¡Muy bien! Mísiles Relámpado son mas rápidos que los mísiles comunes. ¡Modernizelos para que sean todavía mejores en el ARSENAL!"  :
                    "Good! QUICKSILVER missiles fall FASTER than normal ones! Visit the ARMORY and UPGRADE them so they get even faster and last longer!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 5 - The Colossus Missiles **/
            #region
            {Enums.eDialogs.Tutorial05b_Trigger , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Nossa equipe acabou de desenvolver um NOVO POWER-UP, os mísseis COLOSSUS! Colete a amostra que eles estão lhe enviando, garoto!" :
                        Spanish ?
                    "¡Nuestro equipo ha desarrollado un NUEVO POWER-UP, los mísiles COLOSSUS! ¡Coje la amuestra que nos están mandando, novato!"  :
                    "Our team has just finished the development of a NEW POWER-UP, the COLOSSUS missiles! Collect the sample they are sending you, son!",
                    Enums.eTutorialImages.Colossus)
                }
            )},
            
            {Enums.eDialogs.Tutorial05b_Error , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Você é louco, rapaz? Recusar um presente pode ser considerado um insulto! Agora acerte aquela caixa TRÊS VEZES e colete seus COLOSSUS!" :
                        Spanish ?
                    "¿Estás loco, novato? ¡Recusar un regalo puede ser considerado un insulto! ¡Ahora golpea la caja TRES VEZES y coje sus mísiles COLOSSUS!"  :
                    "Are you mad, kid? Declining a gift can be considered an insult! Now hit that COLOSSUS BOX with THREE MISSILES and get your goods!",
                    Enums.eTutorialImages.Colossus)
                }
            )},
            
            {Enums.eDialogs.Tutorial05b_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Ótimo! Mísseis COLOSSUS acertam uma ÁREA MAIOR. APRIMORE-OS no ARSENAL!" :
                        Spanish ?
                    "¡Optimo! Mísiles COLOSSUS golpean un AREA MAIOR. ¡MODERNIZE-LOS en el ARSENAL!"  :
                    "Good! COLOSSUS missiles have a much BIGGER AIM! Remember to UPGRADE them at the ARMORY!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 5 - The Swarming Missiles **/
            #region
            {Enums.eDialogs.Tutorial05c_Trigger , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Soldado, nossa equipe acaba de nos avisar que os tão-esperados MÍSSEIS ENXAME estão prontos! Uma caixa lhe foi enviada... colete-a!" :
                        Spanish ?
                    "¡Nuestro equipo acaba de avisar-nos que los MÍSILES MULTITUD están finalmente listos! Una caja ha sido enviada a ti... ¡Colecte-la!"  :
                    "Soldier, the team is sending word that the much-awaited SWARMING MISSILES are ready! They've sent you the first box... grab it!",
                    Enums.eTutorialImages.Multiple)
                }
            )},
            
            {Enums.eDialogs.Tutorial05c_Error , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Porque você não aceitou o presente da equipe? Eles estão enviando outra caixa, acerte-a TRÊS VEZES e colete seus mísseis ENXAME!" :
                        Spanish ?
                    "¿Porque tú no haz aceptado el regalo del equipo? ¡Ellos están a enviar otra caja, golpea-la TRES VEZES y colecte sus mísiles!"  :
                    "Why have you not collected the team's gift? They are sending another box, HIT it THREE TIMES and collect your SWARMING MISSILES!",
                    Enums.eTutorialImages.Multiple)
                }
            )},
            
            {Enums.eDialogs.Tutorial05c_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Ótimo! Mísseis ENXAME permitem lançar MAIS mísseis consecutivos! Aprimore-os no ARSENAL para que possa ter ainda mais mísseis!" :
                        Spanish ?
                    "¡Óptimo! ¡Mísiles MULTITUD permiten que tu lances MAS mísiles en secuencia! ¡Modernice-los en el ARSENAL!"  :
                    "Nice! SWARMING missiles let you launch MORE consecutive missiles! UPGRADE them at the ARMORY so you can have even more missiles!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 6 - Nukes **/
            #region
            {Enums.eDialogs.Tutorial06a_Trigger , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Imagine que o Terror nos atacou com 6 veículos de uma só vez... bem, isso vai ser VERDADE MUITO EM BREVE, soldado! Caramba!" :
                        Spanish ?
                    "Imagine que Terror nos he atacado con 6 vehículos de una sola vez... ¡Bien, esto será VERDAD MUY EM BREVE, soldado! ¡Ai Dios mío!"  :
                    "Imagine Terror attacked us with 6 vehicles at the same time... well, that is actually going to be TRUE PRETTY SOON, boy! Whoa!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Felizmente nós temos a resposta pra isso: BOMBAS NUCLEARES! Use uma no canto INFERIOR DIREITO da tela e salve o dia, garoto!" :
                        Spanish ?
                    "¡Felizmente tenemos la respuesta para esto: BOMBAS NUCLEARES! ¡Utiliza une en el canto INFERIOR DERECHO de la pantalla, novato!"  :
                    "Fortunately, we have the answer for that: NUCLEAR BOMBS! Use one at the BOTTOM RIGHT of the screen and save the day, son.",
                    Enums.eTutorialImages.Nuclear)
                }
            )},
            {Enums.eDialogs.Tutorial06a_Error , new Dialog(new Speech[] {
                
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Que diabos você está fazendo? Eu já falei: use uma BOMBA NUCLEAR pressionando o botão no canto INFERIOR DIREITO da tela." :
                        Spanish ?
                    "¿Qué diablos estás haciendo? Ya te he dicho: utiliza una BOMBA NUCLEAR tocando el botón en el esquina INFERIOR DERECHO de la pantalla."  :
                    "What the heck are you doing? I have already told you: use a NUCLEAR BOMB by touching the button at the BOTTOM RIGHT of the screen.",
                    Enums.eTutorialImages.Nuclear)
                }
            )},
            {Enums.eDialogs.Tutorial06a_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Ah como eu adoro ver meus inimigos explodindo em mil pedaços! Bom trabalho! Visite o ARSENAL para ESTOCAR suas bombas." :
                        Spanish ?
                    "¡Me da gusto ver los enemigos explotando en mil pedazos! ¡Buen trabajo! Visite el ARSENAL para ESTOCAR sus bombas."  :
                    "Oh how I love to see my enemies blowing into pieces! Nice job! Remember to UPGRADE and RESTOCK your nukes at the ARMORY!",
                    Enums.eTutorialImages.None)
                }
            )},            
            #endregion
            /** Chapter 6 - Magnetic Bombs **/
            #region
            {Enums.eDialogs.Tutorial06b_Trigger , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Imagine que o Terror nos atacou com 6 veículos de uma só vez... e, desta vez, nossa bomba nuclear está descarregada! Oh, que tragédia!" :
                        Spanish ?
                    "Imagine que Terror nos he atacado con 6 vehículos... ¡Pero de esta vez, nuestra bomba nuclear esta descargada! ¡Que tragedia!"  :
                    "Imagine Terror attacked us with 6 vehicles at the same time... and, this time, our nuclear bomb's on COOLDOWN! Oh no, what a tragedy!",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Mas não tema, pois agora você tem BOMBAS MAGNÉTICAS! Use uma no canto INFERIOR ESQUERDO e então DESTRUA os veículos lentos!" :
                        Spanish ?
                    "Pero no tengas miedo, por ahora tú tienes BOMBAS MAGNÉTICAS! ¡Utiliza une en la esquina INFERIOR IZQUIERDA!"  :
                    "But fear not, for now you have MAGNETIC BOMBS! Use one at the BOTTOM LEFT of the screen, then DESTROY all SLOWED enemies.",
                    Enums.eTutorialImages.Magnetic)
                }
            )},

            {Enums.eDialogs.Tutorial06b_Error , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Eu preciso repetir tudo? Pressione o botão no canto INFERIOR ESQUERDO para usar a BOMBA MAGNÉTICA e, em seguida, DESTRUA tudo!!" :
                        Spanish ?
                    "¿Necesito repetir todo? ¡Toca el botón en la esquina INFERIOR IZQUIERDA para utilizar la BOMBA MAGNÉTICA!"  :
                    "Do I have to repeat everything? Use a MAGNETIC BOMB by touching the button at the BOTTOM LEFT of the screen and then DESTROY everyone!",
                    Enums.eTutorialImages.Magnetic)
                }
            )},

            {Enums.eDialogs.Tutorial06b_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Muito bom! Que bela destruição! Não se esqueça de visitar o ARSENAL para APRIMORAR e ESTOCAR mais bombas magnéticas." :
                        Spanish ?
                    "¡Muy bien! ¡Que bella destruición! No olvides de visitar el ARSENAL para MODERNIZAR y ESTOCAR más bombas magnéticas."  :
                    "Good! What a beautiful slaughter! Don't forget to UPGRADE and RESTOCK your mags at the ARMORY!",
                    Enums.eTutorialImages.None)
                }
            )},            
            #endregion

            /** Chapter 7 - Base weapon **/
            #region
            {Enums.eDialogs.Tutorial07a_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Você já tinha reparado naquele display lá em cima? Ele mostra a quantidade máxima de mísseis que você pode usar ao mesmo tempo." :
                        Spanish ?
                    "¿Tú haz mirado el interface en la parte de arriba de la pantalla? Él te muestra la cantidad máxima de mísiles que tú puedes usar al mismo tiempo."  :
                    "Had you already noticed that display up there, soldier? It shows the maximum quantity of missiles you can use at the same time.",
                    Enums.eTutorialImages.None),
                new Speech(Enums.eCharacters.Miranda, Portugues ? 
                    "Esta quantidade pode ser aumentada se você aprimorar sua arma base ou se coletar um power-up especial!" :
                        Spanish ?
                    "¡Esta cantidad puede ser aumentada si tu modernizas tu arma base o se colectando un power-up especial!"  :
                    "You can improve that number by upgrading your base weapon or by collecting a special power-up!",
                    Enums.eTutorialImages.None)
                }
            )},
            #endregion
            /** Chapter 7 - Multi-bomb **/
            #region
            {Enums.eDialogs.Tutorial07b_Trigger , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Você sabia que pode usar MULTI-TOQUE para lançar vários mísseis de uma só vez, garoto? Vamos testar!" :
                        Spanish ?
                    "¿Sabías que puedes utilizar MULTI-TOQUE para lanzar varios mísiles de una sola vez, novato? ¡Vamos a probar!"  :
                    "Did you know you can MULTI-TOUCH to launch multiple missiles at once, kid? Let's try!",
                    Enums.eTutorialImages.MultBomb)
                }
            )},
            {Enums.eDialogs.Tutorial07b_Complete , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Muito bem, garoto! O multi-bombardeamento será muito útil em nossa guerra contra o Terror." :
                        Spanish ?
                    "¡Muy bien, novato! El multi-bombardeo será muy útil en nuestra guerra contra Terror."  :
                    "Well done, boy! Multi-bombing will be quite useful in our war against Terror.",
                    Enums.eTutorialImages.None)
                }
            )},

            {Enums.eDialogs.Tutorial07b_Error , new Dialog(new Speech[] {
                new Speech(Enums.eCharacters.Rogers, Portugues ? 
                    "Tudo certo por aí, garoto? Apenas faça um MULTI-TOQUE e poderemos prosseguir." :
                        Spanish ?
                    "Utiliza MULTI-TOQUE para lanzar dos mísiles de una sola vez."  :
                    "Everything ok, son? Just perform a MULTI-TOUCH and you'll be fine!",
                    Enums.eTutorialImages.MultBomb)
                }
            )},           
            #endregion
        };
    }

    /// <summary>
    /// Retorna o diálogo solicitado
    /// </summary>
    public Dialog GetDialog(Enums.eDialogs dialog) {
        // Uses the dictionary indexer, so a key with no entry throws KeyNotFoundException instead
        // of returning null or a default Dialog. Callers must ask only for keys added in the
        // constructor. A new eDialogs value has to gain an entry there before anything requests
        // it. The text inside the returned Dialog is already fixed to the language chosen when
        // this instance was built, and it does not follow the current flags.
        return mDialogs[dialog];
    }
    #endregion

    #region Properties
    /// <summary>
    /// Singleton
    /// </summary>
    public static DialogManager Instance { get; private set; }

    /// <summary>
    /// Runs at most once for the type, before the first access to Instance or to any other static
    /// member, and before any instance is created. It builds the shared instance, so the language
    /// is read at that point. If Strings is switched to another language afterwards, Instance keeps
    /// its old text. The text changes only if a new DialogManager is constructed. An exception
    /// thrown while building the table surfaces as a TypeInitializationException, and every later
    /// use of the type fails the same way.
    /// </summary>
    static DialogManager() {
        // The instance constructor reads Portugues and Spanish while this static constructor is
        // still running. That is allowed in the same thread, because the type counts as being
        // initialized. The two properties hold no state of their own and only forward to Strings,
        // so they don't depend on Instance being assigned yet.
        Instance = new DialogManager();
    }
    
    /// <summary>
    /// Forwards to Strings.Portugues on every read, holding no cached copy. Only the constructor
    /// reads it, once for each text argument, so its value matters only while a table is being
    /// built. When it is true it takes precedence over Spanish in every conditional above.
    /// </summary>
    public static bool Portugues {get { return Strings.Portugues; }}
    /// <summary>
    /// Forwards to Strings.Spanish on every read. It decides the text only when Portugues is false
    /// at construction time; if both flags are false, the English text is used. Example: Portugues
    /// false and Spanish false gives English, and Portugues true and Spanish true gives Portuguese.
    /// </summary>
    public static bool Spanish {get { return Strings.Spanish;}}
    #endregion
}
