/*
 * Holds one receipt's data as a plain set of fields behind get/set properties, and forwards a save
 * request to QuadeRix.DL_Recibo. No property checks, converts or links its value, so an object
 * holds exactly what callers last assigned, and unset members keep their type defaults. The one
 * method, Guardar, is static and reads nothing from an instance. A caller that has filled an
 * object must pass CarID, CobFecha, CobMonto and NumeroCodigoBarras to it explicitly, and no other
 * field reaches that call.
 */
namespace DalvoZo {
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Mutable data holder with a public parameterless constructor, so callers can create an empty
    /// instance and set members in any order. No member depends on another, and nothing here
    /// computes totals or keeps amounts in step with each other.
    /// </summary>
    public class BL_Recibo {
        
        /// <summary>
        /// Integer identifiers such as this one start at 0 when unset, so an unassigned id cannot
        /// be told apart from a real id of 0 by this class alone.
        /// </summary>
        private int _CarID;
        
        private int _CobRecNro;
        
        /// <summary>
        /// Unless assigned, this DateTime holds default(DateTime), the smallest value the type can
        /// hold, and not the current time.
        /// </summary>
        private DateTime _CobFecha;
        
        /// <summary>
        /// String fields start as null, not as an empty string, so code that reads these properties
        /// from an unset object must handle null.
        /// </summary>
        private string _CobAsignad;
        
        /// <summary>
        /// This is the first of many double amount fields, which all start at 0.0. Because no
        /// setter checks its value, negative numbers, NaN and infinity are all stored as given.
        /// </summary>
        private double _CobAcreedo;
        
        private double _CobPromE;
        
        private double _CobPromX;
        
        private double _CobGestE;
        
        private double _CobGestJ;
        
        private double _CobProcE;
        
        private double _CobProcJ;
        
        private double _CobChR;
        
        private double _CobChD;
        
        private double _CobValores;
        
        private double _CobOtros;
        
        private double _CobIVA;
        
        private double _CobAnul;
        
        private double _CobHonor;
        
        /// <summary>
        /// CobMonto is also a parameter of Guardar. That method uses only the argument it receives,
        /// so changing this field has no effect on a save unless the caller passes the property's
        /// value in.
        /// </summary>
        private double _CobMonto;
        
        /// <summary>
        /// CobDetalle is free text with no length limit set here. Any limit comes from wherever the
        /// value is later stored.
        /// </summary>
        private string _CobDetalle;
        
        private double _CobEFP;
        
        private double _CobUSD;
        
        private double _CobCDP;
        
        private double _CobCDD;
        
        private double _CobVAC;
        
        private double _CobGP;
        
        private double _CobDCE;
        
        private double _CobCD;
        
        private string _CobNom;
        
        private string _CobConcep;
        
        /// <summary>
        /// CobOpeAlta and CobOpeImp are ints like the id fields, so they also read as 0 until set.
        /// </summary>
        private int _CobOpeAlta;
        
        /// <summary>
        /// CobSuma is stored on its own. It is not the sum of the other amount fields unless a
        /// caller sets it that way.
        /// </summary>
        private double _CobSuma;
        
        private int _CobOpeImp;
        
        private string _CobBand1;
        
        private string _CobBand2;
        
        private double _CobPAT;
        
        private double _CobLEC;
        
        private double _CobARG;
        
        /// <summary>
        /// TcpID is stored as a string, while the nearby CobTcpNum and CajID are ints, so they must
        /// be assigned from values of those types.
        /// </summary>
        private string _TcpID;
        
        private int _CobTcpNum;
        
        private int _CajID;
        
        /// <summary>
        /// This is the second DateTime field. Like CobFecha, it reads as default(DateTime) until a
        /// caller sets it.
        /// </summary>
        private DateTime _CobFecRem;
        
        private double _CobActivacion;
        
        private double _CobRetencion;
        
        private double _CobDPE;
        
        private string _CobEnvCyA;
        
        private string _CobFact;
        
        private string _CobPagoFacil;
        
        /// <summary>
        /// NumeroCodigoBarras is kept as a string, so leading zeros and non-digit characters are
        /// stored exactly as given. This is the only string field passed to Guardar.
        /// </summary>
        private string _NumeroCodigoBarras;
        
        /// <summary>
        /// Every property in the class has this same shape: the getter returns its backing field
        /// and the setter stores the value unchanged. This means reads always return the last
        /// assignment, or the type default if nothing was assigned.
        /// </summary>
        public int CarID {
            get {
                return this._CarID;
            }
            set {
                this._CarID = value;
            }
        }
        
        public int CobRecNro {
            get {
                return this._CobRecNro;
            }
            set {
                this._CobRecNro = value;
            }
        }
        
        /// <summary>
        /// CobFecha keeps the full DateTime, including its time of day and Kind, because the setter
        /// does no trimming or conversion.
        /// </summary>
        public DateTime CobFecha {
            get {
                return this._CobFecha;
            }
            set {
                this._CobFecha = value;
            }
        }
        
        public string CobAsignad {
            get {
                return this._CobAsignad;
            }
            set {
                this._CobAsignad = value;
            }
        }
        
        public double CobAcreedo {
            get {
                return this._CobAcreedo;
            }
            set {
                this._CobAcreedo = value;
            }
        }
        
        public double CobPromE {
            get {
                return this._CobPromE;
            }
            set {
                this._CobPromE = value;
            }
        }
        
        public double CobPromX {
            get {
                return this._CobPromX;
            }
            set {
                this._CobPromX = value;
            }
        }
        
        public double CobGestE {
            get {
                return this._CobGestE;
            }
            set {
                this._CobGestE = value;
            }
        }
        
        public double CobGestJ {
            get {
                return this._CobGestJ;
            }
            set {
                this._CobGestJ = value;
            }
        }
        
        public double CobProcE {
            get {
                return this._CobProcE;
            }
            set {
                this._CobProcE = value;
            }
        }
        
        public double CobProcJ {
            get {
                return this._CobProcJ;
            }
            set {
                this._CobProcJ = value;
            }
        }
        
        public double CobChR {
            get {
                return this._CobChR;
            }
            set {
                this._CobChR = value;
            }
        }
        
        public double CobChD {
            get {
                return this._CobChD;
            }
            set {
                this._CobChD = value;
            }
        }
        
        public double CobValores {
            get {
                return this._CobValores;
            }
            set {
                this._CobValores = value;
            }
        }
        
        public double CobOtros {
            get {
                return this._CobOtros;
            }
            set {
                this._CobOtros = value;
            }
        }
        
        public double CobIVA {
            get {
                return this._CobIVA;
            }
            set {
                this._CobIVA = value;
            }
        }
        
        public double CobAnul {
            get {
                return this._CobAnul;
            }
            set {
                this._CobAnul = value;
            }
        }
        
        public double CobHonor {
            get {
                return this._CobHonor;
            }
            set {
                this._CobHonor = value;
            }
        }
        
        /// <summary>
        /// Setting CobMonto to 150.5 and then reading it returns 150.5. No rounding to cents or
        /// other scaling happens in this class.
        /// </summary>
        public double CobMonto {
            get {
                return this._CobMonto;
            }
            set {
                this._CobMonto = value;
            }
        }
        
        public string CobDetalle {
            get {
                return this._CobDetalle;
            }
            set {
                this._CobDetalle = value;
            }
        }
        
        public double CobEFP {
            get {
                return this._CobEFP;
            }
            set {
                this._CobEFP = value;
            }
        }
        
        public double CobUSD {
            get {
                return this._CobUSD;
            }
            set {
                this._CobUSD = value;
            }
        }
        
        public double CobCDP {
            get {
                return this._CobCDP;
            }
            set {
                this._CobCDP = value;
            }
        }
        
        public double CobCDD {
            get {
                return this._CobCDD;
            }
            set {
                this._CobCDD = value;
            }
        }
        
        public double CobVAC {
            get {
                return this._CobVAC;
            }
            set {
                this._CobVAC = value;
            }
        }
        
        public double CobGP {
            get {
                return this._CobGP;
            }
            set {
                this._CobGP = value;
            }
        }
        
        public double CobDCE {
            get {
                return this._CobDCE;
            }
            set {
                this._CobDCE = value;
            }
        }
        
        public double CobCD {
            get {
                return this._CobCD;
            }
            set {
                this._CobCD = value;
            }
        }
        
        public string CobNom {
            get {
                return this._CobNom;
            }
            set {
                this._CobNom = value;
            }
        }
        
        public string CobConcep {
            get {
                return this._CobConcep;
            }
            set {
                this._CobConcep = value;
            }
        }
        
        public int CobOpeAlta {
            get {
                return this._CobOpeAlta;
            }
            set {
                this._CobOpeAlta = value;
            }
        }
        
        public double CobSuma {
            get {
                return this._CobSuma;
            }
            set {
                this._CobSuma = value;
            }
        }
        
        public int CobOpeImp {
            get {
                return this._CobOpeImp;
            }
            set {
                this._CobOpeImp = value;
            }
        }
        
        public string CobBand1 {
            get {
                return this._CobBand1;
            }
            set {
                this._CobBand1 = value;
            }
        }
        
        public string CobBand2 {
            get {
                return this._CobBand2;
            }
            set {
                this._CobBand2 = value;
            }
        }
        
        public double CobPAT {
            get {
                return this._CobPAT;
            }
            set {
                this._CobPAT = value;
            }
        }
        
        public double CobLEC {
            get {
                return this._CobLEC;
            }
            set {
                this._CobLEC = value;
            }
        }
        
        public double CobARG {
            get {
                return this._CobARG;
            }
            set {
                this._CobARG = value;
            }
        }
        
        /// <summary>
        /// A null TcpID is accepted and returned as null. The class never turns it into an empty
        /// string.
        /// </summary>
        public string TcpID {
            get {
                return this._TcpID;
            }
            set {
                this._TcpID = value;
            }
        }
        
        public int CobTcpNum {
            get {
                return this._CobTcpNum;
            }
            set {
                this._CobTcpNum = value;
            }
        }
        
        public int CajID {
            get {
                return this._CajID;
            }
            set {
                this._CajID = value;
            }
        }
        
        public DateTime CobFecRem {
            get {
                return this._CobFecRem;
            }
            set {
                this._CobFecRem = value;
            }
        }
        
        public double CobActivacion {
            get {
                return this._CobActivacion;
            }
            set {
                this._CobActivacion = value;
            }
        }
        
        public double CobRetencion {
            get {
                return this._CobRetencion;
            }
            set {
                this._CobRetencion = value;
            }
        }
        
        public double CobDPE {
            get {
                return this._CobDPE;
            }
            set {
                this._CobDPE = value;
            }
        }
        
        public string CobEnvCyA {
            get {
                return this._CobEnvCyA;
            }
            set {
                this._CobEnvCyA = value;
            }
        }
        
        public string CobFact {
            get {
                return this._CobFact;
            }
            set {
                this._CobFact = value;
            }
        }
        
        public string CobPagoFacil {
            get {
                return this._CobPagoFacil;
            }
            set {
                this._CobPagoFacil = value;
            }
        }
        
        /// <summary>
        /// Guardar takes this value as its own parameter rather than reading this property, so a
        /// caller saving an object typically passes obj.NumeroCodigoBarras in along with the other
        /// three values.
        /// </summary>
        public string NumeroCodigoBarras {
            get {
                return this._NumeroCodigoBarras;
            }
            set {
                this._NumeroCodigoBarras = value;
            }
        }
        
        /// <summary>
        /// Static entry point for saving. It passes its four arguments straight to the data-layer
        /// Guardar in the same order and returns that method's int result without change. It does
        /// no validation of its own, so null strings and default dates reach the data layer exactly
        /// as given. Because it is static, calling it on a filled-in instance still saves only
        /// these four values, and every other field is left out.
        /// </summary>
        public static int Guardar(int CarID, DateTime CobFecha, double CobMonto, string NumeroCodigoBarras) {
            // The call is the method's only statement, so any exception thrown by
            // DL_Recibo.Guardar reaches the caller unchanged, and any meaning of the returned int
            // is defined by that method, not here.
            return QuadeRix.DL_Recibo.Guardar(CarID, CobFecha, CobMonto, NumeroCodigoBarras);
        }
    }
}
