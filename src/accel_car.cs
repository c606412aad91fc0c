/*
 * Runs a garage screen in scene 0 and applies saved upgrades to the car's JCar in every other
 * scene, with all state kept in PlayerPrefs. Awake restores the body and rim texture indices, then
 * either sets JCar steering, damping and torque from the installed levels or fetches the carica
 * component whose garage flag drives the menu. Update keeps tempouscita at 0 while the garage is
 * open and "macchina" is 2, and OnGUI draws only while tempouscita is under 0.5, so the panel can
 * finish sliding out. garagemenuFunction handles purchases, installs and colour or rim choices,
 * writing each change to PlayerPrefs and the shared materials at once.
 */
using UnityEngine;

public class accel_car : MonoBehaviour {
/// <summary>
/// Rebuilt with garagemenuFunction as its draw callback in Awake, OnEnable and OnDisable, but only
/// in scene 0. Elsewhere it stays null, and OnGUI never reaches it because Update leaves
/// tempouscita at its 0.6 start value.
/// </summary>
private GUIArea garagemenu;
JCar valori;
public GUISkin skin;
carica statomenu;
public Texture[] previewcolori;
public Texture[] colori;
public Texture[] previewcerchioni;
public Texture[] coloricerchioni;
public Material materiale;
public Material materialecerchioni;
int currentActiveColore;
bool labelattivo;
/// <summary>
/// Seconds the "not enough money" label has been on screen.
/// </summary>
float tempo;
/// <summary>
/// Starting above 0.5 keeps the menu undrawn until Update first sees the garage open.
/// </summary>
float tempouscita=0.6f;
/// <summary>
/// The grid selection and the index loaded in Awake. On leaving the garage, a selection beyond the
/// unlocked count reverts to the loaded index, so a previewed locked item is not kept.
/// </summary>
int colorescelto;
int coloreiniziale;
int cerchionescelto;
int cerchioneiniziale;
/// <summary>
/// Price of the car in "macchina" 1 to 4. Any other value keeps the last price set.
/// </summary>
int costomacchina;
/// <summary>
/// Set once the panel has entered, so enterRight and exitRight each run once per garage visit.
/// </summary>
bool entrata;

void OnGUI(){
if(tempouscita<0.5f){
garagemenu.displayGUI();
}
}
void click(){
if(Application.loadedLevel==0){
GameObject.Find("Plane").GetComponent<AudioSource>().Play();
}
}
void OnDisable(){
if(Application.loadedLevel==0){
garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
// A zero delay places the fresh area off-screen at once.
garagemenu.exitRight(0f);
}
}
void OnEnable(){
if(Application.loadedLevel==0){
garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
garagemenu.enterRight(0.3f);
}
}
void Awake(){
if(Application.loadedLevel==0){
garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
garagemenu.exitRight(0f);
}
// A saved index above the unlocked index falls back to 0. For example, a saved colour of 3 with 2
// unlocked applies colour 0, so a locked texture is never restored.
if(PlayerPrefs.GetInt("accel_colore",0) <= PlayerPrefs.GetInt("accel_colore_sbloccato",0)){
colorescelto=PlayerPrefs.GetInt("accel_colore",0);
coloreiniziale=colorescelto;
}
else if(PlayerPrefs.GetInt("accel_colore",0) > PlayerPrefs.GetInt("accel_colore_sbloccato",0)){
colorescelto=0;
coloreiniziale=colorescelto;
}
if(PlayerPrefs.GetInt("accel_cerchione",0) <= PlayerPrefs.GetInt("accel_cerchione_sbloccato",0)){
cerchionescelto=PlayerPrefs.GetInt("accel_cerchione",0);
cerchioneiniziale=cerchionescelto;
}
else if(PlayerPrefs.GetInt("accel_cerchione",0) > PlayerPrefs.GetInt("accel_cerchione_sbloccato",0)){
cerchionescelto=0;
cerchioneiniziale=cerchionescelto;
}
if(Application.loadedLevel!=0){
valori=GetComponent<JCar>();
// Each installed level adds a fixed step. Steering level 2 gives 15+2*2.5=20, and engine level 4
// gives 980+4*45=1160 torque.
valori.maxSteerAngle=15f+2.5f*PlayerPrefs.GetInt("accel_sterzo",0);
valori.dampers=80+55*PlayerPrefs.GetInt("accel_susp",0);
valori.torque=980+45*PlayerPrefs.GetInt("accel_motore",0);
}
else{
statomenu=GameObject.Find("Main Camera").GetComponent<carica>();
}
// Runs in both scenes, so the indices must lie inside colori and coloricerchioni.
materiale.mainTexture = colori[colorescelto];
materialecerchioni.mainTexture = coloricerchioni[cerchionescelto];
}
void Update(){
if(Application.loadedLevel==0){
if(statomenu.garage && PlayerPrefs.GetInt ("macchina") == 2){
tempouscita=0f;
}
else{
// Once the garage closes, tempouscita grows and OnGUI keeps drawing for about 0.5 seconds, which
// covers the 0.2-second exitRight slide.
tempouscita+=Time.deltaTime;
}
}	
}
void garagemenuFunction(){
GUI.skin=skin;
GUIStyle style = skin.GetStyle("menulabel");
GUIStyle style2 = skin.GetStyle("Label");
GUIStyle style3 = skin.GetStyle("Button");
GUIStyle style4 = skin.GetStyle("Box");
GUIStyle style5 = skin.GetStyle("menulabel2");
GUIStyle style6 = skin.GetStyle("baseslider");
GUIStyle style7 = skin.GetStyle("topslider");
GUIStyle style8 = skin.GetStyle("baseslider2");
GUIStyle style9 = skin.GetStyle("topslider2");
// Font sizes follow screen width. On a 1200-pixel screen, labels get 20 and buttons and boxes get
// 24.
style.fontSize=Screen.width/60;
style2.fontSize=Screen.width/60;
style5.fontSize=Screen.width/60;
style3.fontSize=Screen.width/50;
style4.fontSize=Screen.width/50;
// The "not enough money" label stays about 1.5 seconds, timed from its own repaints.
if(labelattivo){
// Layout and input events also call this function within a frame, so counting only Repaint adds
// deltaTime once per frame.
if(Event.current.type==EventType.Repaint) tempo+=Time.deltaTime;
if(tempo<1.5f){
GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.5f,Screen.height*0.5f), "not enough money",style);
}
else{
// Resetting both values lets the next failed purchase show the label again.
tempo=0f;
labelattivo=false;
}
}
if(Application.loadedLevel==0){
if(PlayerPrefs.GetInt("macchina")==1){
costomacchina=70000;
}
else if(PlayerPrefs.GetInt("macchina")==2){
costomacchina=95000;
}
else if(PlayerPrefs.GetInt("macchina")==3){
costomacchina=110000;
}
else if(PlayerPrefs.GetInt("macchina")==4){
costomacchina=140000;
}
// The whole garage panel, including these fixed stat texts, is drawn only while "macchina" is 2.
if(PlayerPrefs.GetInt("macchina") == 2){
GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.33f,Screen.width*0.5f,Screen.height*0.1f), "steering: 2.5",style2);
GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.38f,Screen.width*0.5f,Screen.height*0.1f), "speed: 3.75",style2);
GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.43f,Screen.width*0.5f,Screen.height*0.1f), "acceleration: 4.25",style2);
GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.48f,Screen.width*0.5f,Screen.height*0.1f), "stability: 3",style2);
GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.53f,Screen.width*0.5f,Screen.height*0.1f), "grip: 3",style2);
GUI.Label(new Rect(0,Screen.height*0.005f,Screen.width*0.23f,Screen.height*0.5f), "upgrades",style5);
// Computed once per call. Every "+" button below hides when it reaches 7, so the total of
// installed levels never passes 7 through this menu.
int somma=PlayerPrefs.GetInt("accel_motore")+PlayerPrefs.GetInt("accel_sterzo")+PlayerPrefs.GetInt("accel_susp");
GUI.Label(new Rect(0,Screen.height*0.55f,Screen.width*0.23f,Screen.height*0.34f), "installed  "+somma+" / 7",style5);
// Customisation is available only once this car is unlocked. Otherwise the branches below offer or
// show its price.
if(PlayerPrefs.GetInt("macchina_sbloccato")>=PlayerPrefs.GetInt("macchina")){
GUI.Label(new Rect(Screen.width*0.06f,Screen.height*0.79f,Screen.width*0.5f,Screen.height*0.1f),"colors",style);
// Any preview can be selected, locked or not. Only the index just past the unlocked one gets a buy
// button, and others are previews until the exit revert.
colorescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f,Screen.height*0.87f,Screen.width*0.65f,Screen.height*0.12f), colorescelto, previewcolori, 6);
GUI.Label(new Rect(Screen.width*0.05f,Screen.height*0.02f,Screen.width*0.5f,Screen.height*0.1f),"rims",style);
cerchionescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.15f), cerchionescelto, previewcerchioni, 5);
// With accel_colore_sbloccato at 2, selecting index 3 shows the 7000 price, and buying raises the
// unlocked index to 3.
if(colorescelto==PlayerPrefs.GetInt("accel_colore_sbloccato")+1){
GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.79f,Screen.width*0.5f,Screen.height*0.1f),"cost: 7000",style);
if(GUI.Button(new Rect(Screen.width*0.91f,Screen.height*0.91f,Screen.width*0.08f,Screen.height*0.07f),"buy",style3)){
if(PlayerPrefs.GetInt("soldi")>=7000){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-7000);
PlayerPrefs.SetInt("accel_colore_sbloccato",PlayerPrefs.GetInt("accel_colore_sbloccato")+1);
ding();
}
else{
labelattivo=true;
click();
}
}
}
if(cerchionescelto==PlayerPrefs.GetInt("accel_cerchione_sbloccato")+1){
GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.02f,Screen.width*0.5f,Screen.height*0.1f),"cost: 10000",style);
if(GUI.Button(new Rect(Screen.width*0.91f,Screen.height*0.14f,Screen.width*0.08f,Screen.height*0.07f),"buy",style3)){
if(PlayerPrefs.GetInt("soldi")>=10000){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-10000);
PlayerPrefs.SetInt("accel_cerchione_sbloccato",PlayerPrefs.GetInt("accel_cerchione_sbloccato")+1);
ding();
}
else{
labelattivo=true;
click();
}
}
}
// Each purchased level raises the price by 8000: 12000, 20000, 28000, then 36000. The button
// disappears at level 4.
int costomotore= 12000+8000*(PlayerPrefs.GetInt("accel_motore_sbloccato"));
GUI.Label(new Rect(0,Screen.height*0.045f,Screen.width*0.23f,Screen.height*0.04f), "engine ",style);
GUI.Label(new Rect(0,Screen.height*0.085f,Screen.width*0.23f,Screen.height*0.03f),"",style6);
// The fill label is as wide as the whole bar and shifted left so that its right edge sits at
// level/4 of the bar. At level 2 on a 1000-pixel screen it spans x=-115 to 115.
float barrasbloccatomotore=Screen.width*0.23f*PlayerPrefs.GetInt("accel_motore_sbloccato")/4f;
GUI.Label(new Rect(barrasbloccatomotore-Screen.width*0.23f,Screen.height*0.090f,Screen.width*0.23f,Screen.height*0.02f),"",style7);
if(PlayerPrefs.GetInt("accel_motore_sbloccato")<4 && GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.125f,Screen.width*0.2f,Screen.height*0.055f),"buy ("+(costomotore)+")",style3)){
if(PlayerPrefs.GetInt("soldi")>=costomotore){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-costomotore);
PlayerPrefs.SetInt("accel_motore_sbloccato",PlayerPrefs.GetInt("accel_motore_sbloccato")+1);
ding();
}
else{
click();
labelattivo=true;
}
}
// Suspension prices run 6000, 12000, 18000, 24000 for levels 0 to 3.
int costosospensioni= 6000+6000*(PlayerPrefs.GetInt("accel_susp_sbloccato"));
GUI.Label(new Rect(0,Screen.height*0.2f,Screen.width*0.23f,Screen.height*0.04f), "suspensions ",style);
GUI.Label(new Rect(0,Screen.height*0.24f,Screen.width*0.23f,Screen.height*0.03f),"",style6);
float barrasbloccatosusp=Screen.width*0.23f*PlayerPrefs.GetInt("accel_susp_sbloccato")/4f;
GUI.Label(new Rect(barrasbloccatosusp-Screen.width*0.23f,Screen.height*0.245f,Screen.width*0.23f,Screen.height*0.02f),"",style7);
if(PlayerPrefs.GetInt("accel_susp_sbloccato")<4 && GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.28f,Screen.width*0.2f,Screen.height*0.055f),"buy ("+(costosospensioni)+")",style3)){
if(PlayerPrefs.GetInt("soldi")>=costosospensioni){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-costosospensioni);
PlayerPrefs.SetInt("accel_susp_sbloccato",PlayerPrefs.GetInt("accel_susp_sbloccato")+1);
ding();
}
else{
click();
labelattivo=true;
}
}
// Steering prices run 10000, 17000, 24000, 31000 for levels 0 to 3.
int costosterzo= 10000+7000*(PlayerPrefs.GetInt("accel_sterzo_sbloccato"));
GUI.Label(new Rect(0,Screen.height*0.35f,Screen.width*0.23f,Screen.height*0.04f), "steering ",style);
GUI.Label(new Rect(0,Screen.height*0.39f,Screen.width*0.23f,Screen.height*0.03f),"",style6);
float barrasbloccatosterzo=Screen.width*0.23f*PlayerPrefs.GetInt("accel_sterzo_sbloccato")/4f;
GUI.Label(new Rect(barrasbloccatosterzo-Screen.width*0.23f,Screen.height*0.395f,Screen.width*0.23f,Screen.height*0.02f),"",style7);
if(PlayerPrefs.GetInt("accel_sterzo_sbloccato")<4 && GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.43f,Screen.width*0.2f,Screen.height*0.055f),"buy ("+(costosterzo)+")",style3)){
if(PlayerPrefs.GetInt("soldi")>=costosterzo){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-costosterzo);
PlayerPrefs.SetInt("accel_sterzo_sbloccato",PlayerPrefs.GetInt("accel_sterzo_sbloccato")+1);
ding();
}
else{
click();
labelattivo=true;
}
}
// The installed bar uses the same geometry with the second pair of styles, and reflects what JCar
// receives in race scenes.
float barrainstallatomotore=Screen.width*0.23f*PlayerPrefs.GetInt("accel_motore")/4f; 
GUI.Label(new Rect(0,Screen.height*0.59f,Screen.width*0.23f,Screen.height*0.04f), "engine ",style);
GUI.Label(new Rect(0,Screen.height*0.63f,Screen.width*0.23f,Screen.height*0.03f),"",style8);
GUI.Label(new Rect(barrainstallatomotore-Screen.width*0.23f,Screen.height*0.635f,Screen.width*0.23f,Screen.height*0.02f),"",style9);
if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.59f,Screen.width*0.035f,Screen.height*0.04f),"-",style3)){
click();
// Mathf.Max keeps the installed level from going below 0.
PlayerPrefs.SetInt("accel_motore",Mathf.Max(0,PlayerPrefs.GetInt("accel_motore")-1));
}
if(somma<7 && GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.59f,Screen.width*0.035f,Screen.height*0.04f),"+",style3)){
click();
// Installing needs a purchased level above the current one. With 2 bought and 2 installed, the
// click sound plays but nothing changes.
if(PlayerPrefs.GetInt("accel_motore_sbloccato")>=PlayerPrefs.GetInt("accel_motore")+1){
PlayerPrefs.SetInt("accel_motore",Mathf.Max(0,PlayerPrefs.GetInt("accel_motore")+1));
}
}
float barrainstallatosusp=Screen.width*0.23f*PlayerPrefs.GetInt("accel_susp")/4f; 
GUI.Label(new Rect(0,Screen.height*0.7f,Screen.width*0.23f,Screen.height*0.04f), "suspension ",style);
GUI.Label(new Rect(0,Screen.height*0.74f,Screen.width*0.23f,Screen.height*0.03f),"",style8);
GUI.Label(new Rect(barrainstallatosusp-Screen.width*0.23f,Screen.height*0.745f,Screen.width*0.23f,Screen.height*0.02f),"",style9);
if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f),"-",style3)){
click();
PlayerPrefs.SetInt("accel_susp",Mathf.Max(0,PlayerPrefs.GetInt("accel_susp")-1));
}
if(somma<7 && GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f),"+",style3)){
click();
if(PlayerPrefs.GetInt("accel_susp_sbloccato")>=PlayerPrefs.GetInt("accel_susp")+1){
PlayerPrefs.SetInt("accel_susp",Mathf.Max(0,PlayerPrefs.GetInt("accel_susp")+1));
}
}
float barrainstallatosterzo=Screen.width*0.23f*PlayerPrefs.GetInt("accel_sterzo")/4f; 
GUI.Label(new Rect(0,Screen.height*0.81f,Screen.width*0.23f,Screen.height*0.04f), "steering ",style);
GUI.Label(new Rect(0,Screen.height*0.85f,Screen.width*0.23f,Screen.height*0.03f),"",style8);
GUI.Label(new Rect(barrainstallatosterzo-Screen.width*0.23f,Screen.height*0.855f,Screen.width*0.23f,Screen.height*0.02f),"",style9);
if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f),"-",style3)){
click();
PlayerPrefs.SetInt("accel_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("accel_sterzo")-1));
}
if(somma<7 && GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f),"+",style3)){
click();
if(PlayerPrefs.GetInt("accel_sterzo_sbloccato")>=PlayerPrefs.GetInt("accel_sterzo")+1){
PlayerPrefs.SetInt("accel_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("accel_sterzo")+1));
}
}
}
else if(PlayerPrefs.GetInt("macchina_sbloccato") + 1== PlayerPrefs.GetInt("macchina")){
if(GUI.Button(new Rect(Screen.width*0.55f,Screen.height*0.85f,Screen.width*0.2f,Screen.height*0.1f),"buy ("+costomacchina+")",style3)){
if(PlayerPrefs.GetInt("soldi")>=costomacchina){
PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi")-costomacchina);
PlayerPrefs.SetInt("macchina_sbloccato",PlayerPrefs.GetInt("macchina_sbloccato")+1);
ding();
}
else{
click();
labelattivo=true;
}
}
}
else if(PlayerPrefs.GetInt("macchina") > PlayerPrefs.GetInt("macchina_sbloccato") + 1){
// Cars two or more steps past the unlocked one show their price in a plain box with no button.
GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.85f,Screen.width*0.2f,Screen.height*0.1f),"buy ("+costomacchina+")",style4);
}
// Entry waits for the garage flag together with car 2. Exit needs only the flag to clear after an
// entry.
if(statomenu.garage && !entrata && PlayerPrefs.GetInt ("macchina",0) == 2){
garagemenu.enterRight(0.3f);
entrata=true;
}
else if(!statomenu.garage && entrata){
garagemenu.exitRight(0.2f);
entrata=false;

// Locked colours or rims that were only previewed revert to the values loaded in Awake.
if(colorescelto>PlayerPrefs.GetInt("accel_colore_sbloccato")){
colorescelto=coloreiniziale;
}
if(cerchionescelto>PlayerPrefs.GetInt("accel_cerchione_sbloccato")){
cerchionescelto=cerchioneiniziale;
}
}
// Saved and applied on every GUI event, so the preview shows at once. A locked index saved here is
// turned back to 0 by Awake's check on the next load.
PlayerPrefs.SetInt("accel_colore",colorescelto);
materiale.mainTexture = colori[colorescelto];
PlayerPrefs.SetInt("accel_cerchione",cerchionescelto);
materialecerchioni.mainTexture = coloricerchioni[cerchionescelto];
}
}
}
/// <summary>
/// Sound for a successful purchase. Failures and install buttons use click's sound instead.
/// </summary>
void ding(){
GameObject.Find("Sole").GetComponent<AudioSource>().Play();
}
}
