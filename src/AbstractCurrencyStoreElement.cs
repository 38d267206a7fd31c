using System;
using UnityEngine;

 
/// <summary>
/// Essa classe era para ser uma interface nativa, nao representando nenhum objeto.
/// Como o Unity nao deixa selecionar automaticamente Monobehaviours implementando a interface, tem que criar outro artificio.
/// Essa too aqui eh a intermediaria entre as classe de componentes e as funcionais 
/// </summary>
public abstract class AbstractCurrencyStoreElement {
        public bool mIsCurrencyPack { get; private set;} 
        public bool mIsPaid { get; private set;} 
        public bool mIsVideo { get; private set;} 
        public AbstractCurrencyStoreElement () {
                
                // Each flag is computed once per instance by checking whether the concrete type is
                // among the implementers of a composer interface, so a subclass gets its flags
                // just by declaring the interfaces.
                this.mIsCurrencyPack = Util.GetImplementing<ICurrencyStoreElementComposer_CurrencyPack>(true).Contains(GetType());
                this.mIsPaid = Util.GetImplementing<ICurrencyStoreElementComposer_Paid>(true).Contains(GetType());
                this.mIsVideo = Util.GetImplementing<ICurrencyStoreElementComposer_Video>(true).Contains(GetType());
        }

        /// <summary>
        /// interface para "poder" aplicar e sar pacote de diamantes
        /// </summary>
        /// <returns>The diamond value.</returns>
        public int GetDiamondValue () {
                return (this as ICurrencyStoreElementComposer_CurrencyPack).GetDiamondValue();
        }

        /// <summary>
        /// Same precondition as GetDiamondValue: the concrete type must implement the currency pack
        /// interface.
        /// </summary>
        public int GetCoinValue () {
                return (this as ICurrencyStoreElementComposer_CurrencyPack).GetCoinValue();
        }

        /// <summary>
        /// Only valid when mIsPaid is true; types without the paid interface make this call throw.
        /// </summary>
        public string GetProductId () {
                return (this as ICurrencyStoreElementComposer_Paid).GetPurchaseId();
        }
}
